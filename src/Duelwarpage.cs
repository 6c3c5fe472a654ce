/// <summary>
/// The duel war page.
/// </summary>
public class Duelwarpage : Popuppage {

	public static Duelwarpage Obj;

	protected override void Awake () {
		Obj = this;
		base.Awake ();
	}

	public void Openpage()
	{
		openPage ();
	}
}
