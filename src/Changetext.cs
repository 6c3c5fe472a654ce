/*
 * Space toggles the shader on every renderer under Obj between "Diffuse" and "Character/Ghost
 * Shader"; the first press applies Diffuse.
 */
using UnityEngine;

public class Changetext : MonoBehaviour {

	public GameObject Obj;
	public Renderer[] Childobjs;
	int count;
	// Use this for initialization
	void Start () {
		Childobjs = Obj.transform.GetComponentsInChildren<Renderer>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Space)) {
			changenow();
		}
	}
	
	void changenow()
	{
		if (count !=1)
		{
			for(int i =0 ;i<Childobjs.Length;i++)
			{
				
				// Renderer.material gives each renderer its own material instance, so shared
				// materials are not changed.
				Childobjs[i].material.shader =Shader.Find("Diffuse");
			}
			count = 1;
		}
		
		else
		{
			for(int i =0 ;i<Childobjs.Length;i++)
			{
				Childobjs[i].material.shader =Shader.Find("Character/Ghost Shader");
			}
			count = 0;
		}
	}
}
