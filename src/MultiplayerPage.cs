/// <summary>
/// The multiplayer page.
/// </summary>
public class MultiplayerPage : Popuppage {

	public static MultiplayerPage mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
