using UnityEngine;

public class VolumeOFON : MonoBehaviour {

	private int CheckSound;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		// Read every frame, so a button change applies on the next frame.
		CheckSound = PlayerPrefs.GetInt ("mySound", 0);
		
		if (CheckSound == 0) 
		{
			audio.Stop();
			
		}
		
		else if (!audio.isPlaying)
		{
			// The isPlaying check stops a restart on every frame.
			audio.Play();
		}



	}
}
