/// <summary>
/// What the last match left for the menus: how it ended, and its hit counts.
/// </summary>
public static class Checklevelstatus
{
	public static bool Isfromlevelcomplete;
	public static bool Isfromlevelfail;
	public static bool Gotoupgradenow;
	public static int Setperfectvalue;
	public static int Setfirststrikevalue;
	public static int Setmaxcombovalue;
}
