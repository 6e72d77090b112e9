/*
 * Returns to the Menu scene on click. It plays the touch clip when mySound is 0, shows the ad
 * requested in Start, requests the next one, then loads Menu.
 */
using UnityEngine;

public class ExitFromGame : MonoBehaviour {

	public AudioClip touchsound;
	public int CheckSound;
	// Use this for initialization
	void Start () {
	
		StartApp.StartAppWrapper.loadAd();
		}
	
	void OnMouseDown()
	{
		CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
		Application.LoadLevel("Menu");
	}
}
