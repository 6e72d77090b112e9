/*
 * Click handler that turns background music on: when BGSOUND reads 0, which is also the value for
 * a missing key, it swaps the off icon for the on icon and plays this object's AudioSource, then
 * stores and saves 1.
 */
using UnityEngine;

public class BackGroundSoundoff : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundoff;
	int sound_check;
	// Use this for initialization
	void Start () {
	
		sound_check = PlayerPrefs.GetInt("BGSOUND",0);
	}
	
	void OnMouseDown()
	{
		sound_check = PlayerPrefs.GetInt("BGSOUND",0);
		if(sound_check == 0)
		{
			soundoff.gameObject.SetActive(false);
			soundOn.gameObject.SetActive(true);
			audio.Play();
		}
		sound_check = 1;
		PlayerPrefs.SetInt("BGSOUND",sound_check);
		PlayerPrefs.Save ();
	}
}
