/*
 * Spawns five character models into each of four scene groups found by name, with Start building
 * the shop, daily, player and AI groups in that order. The first three copy uiPlayerModes and the
 * AI group copies uiAiModes, each at a fixed position and yaw held in the shared newPostn and
 * newRotation, which every method overwrites before use. Each loop writes indices 0 to 4, so
 * source and destination arrays need at least five entries.
 */
using UnityEngine;


using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeRobots : MonoBehaviour 
{
	// Character Menu Objects
	public GameObject[] uiPlayerModes;
	public GameObject[] fightPlayermode;
	public Sprite[] playerImgs;
	// Characters Menu Objects
	public GameObject[] uiAiModes;
	public GameObject[] fightAiPlayermode;
	public Sprite[] aiImgs;

	public static ChangeRobots Instance;
	public GameObject GetPar;
	public Sprite[] countryFlagImgs;

	//shop
	[HideInInspector]
	public GameObject[] sMode;
	//daily mode
	[HideInInspector]
	public GameObject[] dMode;
	//player mode
	[HideInInspector]
	public GameObject[] pMode;
	//ai mode
	[HideInInspector]
	public GameObject[] aMode;

	 
	Vector3 newPostn = new Vector3 (0,0,0);
	Quaternion newRotation = Quaternion.identity;

	void Start ()
	{
		shopMode ();
		dailyMode ();
		playerMode ();
		aiMode ();
	}

	public void shopMode ()
	{
		// GameObject.Find matches only active objects, so a group that is inactive or missing here
		// leaves GetPar null.
		GetPar = GameObject.Find ("shopMode");
		newPostn = new Vector3 (-0.77f, -1.07f, 0.16f);
		newRotation.eulerAngles = new Vector3 (0f, -60f, 0f);

		for (int i = 0; i < 5; i++) {
			sMode [i] = Instantiate (uiPlayerModes [i], newPostn, newRotation, GetPar.transform); 
			// Clones are named after their prefab with "(Clone)" added, so Contains still matches;
			// this model gets a fixed world yaw of -150 here and 180 in playerMode.
			if (sMode [i].name.Contains ("sunshine__Mode2")) {
				sMode [i].transform.rotation = Quaternion.Euler (0, -150, 0);
			}
		}
	}

	public void dailyMode ()
	{
		GetPar = GameObject.Find ("dailyMode");
		newPostn = new Vector3 (-0.08f, -1.62f, 5.43f);
		newRotation.eulerAngles = new Vector3 (0f, -75f, 0f);

		for (int i = 0; i < 5; i++) {
			dMode [i] = Instantiate (uiPlayerModes [i], newPostn, newRotation, GetPar.transform); 
		}
	}

	public void playerMode ()
	{
		GetPar = GameObject.Find ("playerMode");
		newPostn = new Vector3 (-0.12f, -0.58f, -3f);
		newRotation.eulerAngles = new Vector3 (0f, -90f, 0f);

		for (int i = 0; i < 5; i++) {
			pMode [i] = Instantiate (uiPlayerModes [i], newPostn, newRotation, GetPar.transform);

			if (pMode [i].name.Contains ("sunshine__Mode2")) {
				pMode [i].transform.rotation = Quaternion.Euler (0, 180, 0);
			}
		}
	}

	public void aiMode ()
	{
		GetPar = GameObject.Find ("aiMode");
		newPostn = new Vector3 (1.557f, -0.55f, -3f);
		newRotation.eulerAngles = new Vector3 (0f, -70f, 0f);

		for (int i = 0; i < 5; i++) {
			aMode [i] = Instantiate (uiAiModes [i], newPostn, newRotation, GetPar.transform); 
		}
	}
}
