using UnityEngine;

public class SoundCheck : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;
	public int checkSound;
	// Use this for initialization
	void Start () {
		// A value of 1 shows soundOff. Anything else shows soundOn, and the other object keeps its
		// scene state.
		checkSound = PlayerPrefs.GetInt ("mySound", 0);
		if (checkSound == 1) {
			soundOff.SetActive(true);
		}
		else {
			soundOn.SetActive(true);
		}

	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
