/*
 * Loads an ad at start, then quits on the back key unless the ad wrapper handles it.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	
	void Start() {
		StartApp.StartAppWrapper.loadAd();
	}
	
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name)) {
			exit();
		}
	}
	
	private void exit() {
		Application.Quit();
	}
}
