/*
 * Checks each frame for the Escape key being released and then opens the exit popup. It plays the
 * touch clip when mySound is 0, then shows the popup with its rate, share, cross and exit buttons
 * over the dim background. It also hides the high-score popup, the mode window and its dim layer,
 * so only the exit popup stays open.
 */
using UnityEngine;

public class BackSpaceExitFGame : MonoBehaviour {
	public GameObject exit_popup;
	public GameObject rate;
	public GameObject share_app;
	public GameObject cross;
	public GameObject exit;
	public GameObject mode_windwo;
	public GameObject blackbg;
	public AudioClip touchsound;
	public GameObject blackbgmode;
	public GameObject tap_button;
	public GameObject hspop;
	public GameObject tscore;
	public GameObject cscore;
	public GameObject hsback;
	int CheckSound;
// Use this for initialization
	void Start () {
	
		CheckSound = PlayerPrefs.GetInt("mySound");
		}
		
	
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
			// mySound is re-read on every press instead of reusing the value from Start, so a
			// sound setting changed after the scene loaded is honoured.
			CheckSound = PlayerPrefs.GetInt("mySound");
			if(CheckSound==0)
			{AudioSource.PlayClipAtPoint(touchsound, transform.position);
			}
			exit_popup.gameObject.SetActive(true);
			rate.gameObject.SetActive(true);
			share_app.gameObject.SetActive(true);
			
			hspop.SetActive(false);
			tscore.SetActive(false);
			cscore.SetActive(false);
			hsback.SetActive(false);
			cross.gameObject.SetActive(true);
			exit.gameObject.SetActive(true);
			mode_windwo.gameObject.SetActive(false);
			blackbg.SetActive(true);
			blackbgmode.gameObject.SetActive(false);
			tap_button.gameObject.SetActive(false);
		}		
			
	
	}
}
