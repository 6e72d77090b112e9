/*
 * Clicking turns sound on: when stored "mySound" is 0, it swaps the icons, saves 1 and plays the
 * AudioSource.
 */
using UnityEngine;

public class SoundOn : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;
	public int checkSound;

	// Use this for initialization
	void Start () {
		checkSound = PlayerPrefs.GetInt ("mySound", 1);

	}

	void OnMouseDown () {
		// An unset key reads as 0 here, not the 1 used in Start.
		checkSound = PlayerPrefs.GetInt ("mySound");
		if (checkSound == 0) {
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			checkSound = 1;
			PlayerPrefs.SetInt ("mySound", checkSound);
			PlayerPrefs.Save ();
			
			
			audio.Play();}
	}
}
