using UnityEngine;

/// <summary>
/// The multiplayer match's link to the game server: each call sends one message, its values joined
/// by '|'.
/// </summary>
public class GameScreen : MonoBehaviour {

	public static GameScreen Instance;

	void Awake () {
		Instance = this;
	}

	public void sendPlayerActions(params string[] Values)
	{
		MultiplayerServer.Send (string.Join ("|", Values));
	}

	public void sendFatalButtonEnableEvent(bool Isenabled)
	{
		MultiplayerServer.Send ("fatalButton|" + Isenabled);
	}
}
