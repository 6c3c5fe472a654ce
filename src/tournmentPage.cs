/// <summary>
/// The page of the tournament under way.
/// </summary>
public class tournmentPage : Popuppage {

	public static tournmentPage mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
