using UnityEngine;

public class ExplosionSound : MonoBehaviour {

	public int CheckSound;
	// Use this for initialization
	void Start () {
	
		// Each spawned explosion plays its sound only when effects are on (mySound 0).
		CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{audio.Play();
		}
		else if(audio.isPlaying)
		{
			audio.Stop();
		}
		
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
