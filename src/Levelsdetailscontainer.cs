using UnityEngine;

/// <summary>
/// One set of level buttons, in the order they are numbered.
/// </summary>
public class Levelsdetailscontainer : MonoBehaviour {

	public GameObject[] AllLevelobjs;
}
