/// <summary>
/// The daily reward page.
/// </summary>
public class dailyRewardPage : Popuppage {

	public static dailyRewardPage mee;

	protected override void Awake () {
		mee = this;
		base.Awake ();
	}
}
