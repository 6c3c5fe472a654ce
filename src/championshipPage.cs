/// <summary>
/// The championship (tournament choice) page.
/// </summary>
public class championshipPage : Popuppage {

	public static championshipPage mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
