/*
 * Opens a fixed store web page through Application.OpenURL when this object is clicked.
 */
using UnityEngine;

public class OurApp: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown() {
		
	
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Ixvilix+Entertainment");
	}
}
