/// <summary>
/// The options page.
/// </summary>
public class optionsPage : Popuppage {

	public static optionsPage mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
