using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the pages that opened, in order, for the back navigation.
/// </summary>
public class BackNavController : MonoBehaviour {

	public static BackNavController Instance;
	public static string pageNavigationStr = "";
	public static System.Action backfunctionEvent;
	public List<GameObject> Openedpages = new List<GameObject>();

	void Awake () {
		Instance = this;
	}

	public void Checklist(GameObject Page)
	{
		if(!Openedpages.Contains (Page))
		{
			Openedpages.Add (Page);
		}
	}
}
