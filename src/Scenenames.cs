/// <summary>
/// Names of the scenes that are loaded by name.
/// </summary>
public static class Scenenames
{
	public static string Menupage = "Menupage";
	public static string Levelselection = "Levelselection";
}
