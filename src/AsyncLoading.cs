using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene after a delay, so a loading screen can show first.
/// </summary>
public class AsyncLoading : MonoBehaviour {

	public static AsyncLoading mee;
	string Levelname;

	void Awake () {
		mee = this;
	}

	public void setNLoadLevel(string Scenename, float Delay)
	{
		Levelname = Scenename;
		CancelInvoke ("Loadlevelnow");
		Invoke ("Loadlevelnow", Delay);
	}

	void Loadlevelnow()
	{
		SceneManager.LoadScene (Levelname);
	}
}
