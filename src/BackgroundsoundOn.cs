/*
 * Click handler that turns background music off: when BGSOUND reads 1, which is also the value for
 * a missing key, it swaps the on icon for the off icon and stops this object's AudioSource, then
 * stores and saves 0.
 */
using UnityEngine;

public class BackgroundsoundOn : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundoff;
	int sound_check;
	// Use this for initialization
	void Start () {
		
		sound_check = PlayerPrefs.GetInt("BGSOUND",1);
	}
	
	void OnMouseDown()
	{
		sound_check = PlayerPrefs.GetInt("BGSOUND",1);
		if(sound_check == 1)
		{
			soundOn.gameObject.SetActive(false);
			soundoff.gameObject.SetActive(true);
			audio.Stop();
		}
		sound_check = 0;
		PlayerPrefs.SetInt("BGSOUND",sound_check);
		PlayerPrefs.Save ();
	}
}
