using UnityEngine;

/// <summary>
/// The first fight's tutorial, a step at a time (count): 0 walk close, 1 and 2 land hits, 3 to 4
/// the opponent attacks, 5 walk close, 6 the combo, 7 walk close, 8 the kick, 9 the finish attack.
/// Helpimages holds one help image a step.
/// </summary>
public class Tutorial : MonoBehaviour {

	public int count;
	public bool Isfinishattack;
	public bool CheckKicknow;
	public GameObject Heavypunchbtn;
	public GameObject Lightpunchbtn;
	public GameObject[] Helpimages;

	void Start () {
		Resetbuttons (0);
	}

	/// <summary>
	/// Shows the step's help. At the combo and kick steps their punch button waits for a direction
	/// to be pressed first.
	/// </summary>
	public void Resetbuttons(int Step)
	{
		for(int i = 0; i < Helpimages.Length; i++)
		{
			Helpimages [i].SetActive (i == Step);
		}
		Heavypunchbtn.GetComponent<Collider2D> ().enabled = Step != 6;
		Lightpunchbtn.GetComponent<Collider2D> ().enabled = Step != 8;
	}

	public void Hidehelp()
	{
		for(int i = 0; i < Helpimages.Length; i++)
		{
			Helpimages [i].SetActive (false);
		}
	}

	/// <summary>
	/// Hides the combo (0) or kick (1) help once it is done.
	/// </summary>
	public void DisableImages(int Index)
	{
		Helpimages [Index == 0 ? 6 : 8].SetActive (false);
	}

	void AttackAIplayer()
	{
		count = 4;
		Resetbuttons (4);
		Leveltarget.Obj._AIplayercontroller.Attackstyle ();
		Invoke ("Afterattack", 1.5f);
	}

	void Afterattack()
	{
		count = 5;
		Resetbuttons (5);
	}

	void EnableAfterCombomove()
	{
		count = 7;
		CheckKicknow = true;
		Resetbuttons (7);
	}

	void EnableAfterComboKick()
	{
		count = 9;
		Isfinishattack = true;
		Resetbuttons (9);
	}
}
