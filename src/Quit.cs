/*
 * Closes the application when this object's collider is clicked or tapped.
 */
using UnityEngine;


public class Quit : MonoBehaviour {

	void Start () {
	
	}
	
	void OnMouseDown () {
		Application.Quit ();
	}
}
