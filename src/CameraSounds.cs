using UnityEngine;

public class CameraSounds : MonoBehaviour {
	int sound_check;
	// Use this for initialization
	void Start () {
	
	// Music plays only when BGSOUND is exactly 1; a missing key reads as 1, as the menu's music icon shows.
	sound_check = PlayerPrefs.GetInt("BGSOUND",1);
		if(sound_check ==1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
