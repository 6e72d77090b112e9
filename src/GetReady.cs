using UnityEngine;

public class GetReady : MonoBehaviour {
	int CheckSound;
	public AudioClip touchsound;
	void Start () {
	// Plays the cue once on load when effects are on; mySound 0 means on.
	CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
