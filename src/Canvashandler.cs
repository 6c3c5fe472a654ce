/*
 * Enables the Canvas, GraphicRaycaster and CanvasScaler with the object and disables them with it.
 * All three components must be present, or GetComponent returns null and the call throws.
 */
using UnityEngine;

public class Canvashandler : MonoBehaviour {
	

	void OnEnable()
	{
		gameObject.GetComponent<Canvas>().enabled = true;
		gameObject.GetComponent<UnityEngine.UI.GraphicRaycaster> ().enabled = true;
		gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().enabled = true;
	}

	void OnDisable()
	{
		gameObject.GetComponent<Canvas>().enabled = false;
		gameObject.GetComponent<UnityEngine.UI.GraphicRaycaster> ().enabled = false;
		gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().enabled = false;
	}
	
}
