/*
 * Closes the high-score popup on click. It plays the touch clip only when mySound reads 0, which
 * is also the value for a missing key. It then deactivates the window, both score displays, the
 * close button and the dim background that HighscorePopup showed.
 */
using UnityEngine;

public class BackHs : MonoBehaviour {
	public GameObject highscore_windwo;
	public GameObject classic_score;
	public GameObject tap_score;
	public GameObject cencle_button;
	public AudioClip touchsound;
	public GameObject blackbg;
	int CheckSound;
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	void OnMouseDown () {
	
	
		CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
		
		highscore_windwo.gameObject.SetActive(false);
		classic_score.gameObject.SetActive(false);
		tap_score.gameObject.SetActive(false);
		cencle_button.gameObject.SetActive(false);
		blackbg.SetActive(false);
	
	
	}
}
