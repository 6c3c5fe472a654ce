/// <summary>
/// The diamond store page.
/// </summary>
public class diamondStore : Popuppage {

	public static diamondStore mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
