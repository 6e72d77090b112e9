/*
 * Releasing the mouse turns sound off: when stored "mySound" is 1, it swaps the icons, stops the
 * AudioSource and saves 0.
 */
using UnityEngine;

public class Soundof : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;
	public int checkSound;

	// Use this for initialization
	void Start () {
		checkSound = PlayerPrefs.GetInt ("mySound", 1);
		
	}
	
	void OnMouseUp () {
		// An unset key reads as 0, so nothing happens until sound has been turned on once.
		checkSound = PlayerPrefs.GetInt ("mySound");
		if (checkSound == 1) {
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			audio.Stop();
			checkSound = 0;
			PlayerPrefs.SetInt ("mySound", checkSound);
			PlayerPrefs.Save ();
			
			
	}
	}
}
