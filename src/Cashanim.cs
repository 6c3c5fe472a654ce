/*
 * On enable, gathers Parentobj's children as coins and resets their scale and position. It then
 * runs staggered fly, spin and shrink tweens, counts the cash text up to the current gold, and
 * hides itself after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Cashanim : MonoBehaviour {


	public List<GameObject> _Allcoins;

	public GameObject Parentobj;
	public Text _Cashtext;

	public float[] Rotationvalues;
	public float[] Postionvalues;


	public float _Assignrotaionvalue;
	public float _Assignpositionvalue;

	// Use this for initialization

	void OnEnable()
	{
		// Cleared first so re-enabling does not add the same children twice.
		_Allcoins.Clear();
		foreach (Transform child in Parentobj.transform)
		{
			
			_Allcoins.Add(child.gameObject);
			child.transform.localScale = Vector3.one;
			child.transform.localPosition = Vector3.zero;
		}

		if (Versuspage.mee) 
		{
			// Arrays are indexed by level minus one; for example, _Multiplayerlevel 3 reads
			// element 2. Both arrays need at least that many entries.
			_Assignrotaionvalue = Rotationvalues[Versuspage.mee._Multiplayerlevel-1];
			_Assignpositionvalue = Postionvalues[Versuspage.mee._Multiplayerlevel-1];
		}

		Startanim ();
		Invoke ("Disableit",2);
	}

	void Startanim()
	{
		
		// Coin i starts moving at 0.1*i seconds and shrinks 0.25 s later; for example, coin 4
		// moves at 0.4 s and shrinks at 0.65 s.
		float delaytime=0.1f;
		for (int i =0 ;i<_Allcoins.Count ;i++) 
		{
			iTween.Stop(_Allcoins[i].gameObject);
			iTween.MoveTo(_Allcoins[i],iTween.Hash("y",_Assignpositionvalue,"time",0.1,"delay",delaytime*i,"easetype","Linear","islocal",true));
			iTween.ScaleTo(_Allcoins[i],iTween.Hash("scale",Vector3.zero,"time",0.1,"delay",(delaytime*i)+0.25));
			
			iTween.RotateAdd(_Allcoins[i],iTween.Hash("z",360,"time",0.15,"delay",delaytime*i,"easetype","Linear","islocal",true));
			
			
		}

		// A time of 0 sets the rotation immediately.
		iTween.RotateTo (gameObject, iTween.Hash ("z",_Assignrotaionvalue,"time",0,"islocal",true));

		// Counting starts from the number currently shown, so _Cashtext must hold a plain integer
		// or int.Parse throws.
		iTween.ValueTo(_Cashtext.gameObject,iTween.Hash("from",int.Parse ( _Cashtext.text),"to",storeManager.getGold(),"time",1,"delay",0
		            ,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBack","easetype",iTween.EaseType.easeOutQuad));

	}
	
	void Disableit()
	{
		gameObject.SetActive (false);
	}

	void tweenOnUpdateCallBack(int newValue) {
		
		_Cashtext.text = "" + newValue;
	}

}
