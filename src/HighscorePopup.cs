/*
 * Opens the high-score popup on click. It plays the touch clip when mySound reads 0, which is also
 * the value for a missing key. It then activates the window, both score displays, the close button
 * and the dim background; BackHs hides the same set.
 */
using UnityEngine;

public class HighscorePopup : MonoBehaviour {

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
		
		highscore_windwo.gameObject.SetActive(true);
		classic_score.gameObject.SetActive(true);
		tap_score.gameObject.SetActive(true);
		cencle_button.gameObject.SetActive(true);
		blackbg.SetActive(true);
		
		
		
	}
}
