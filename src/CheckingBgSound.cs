using UnityEngine;

public class CheckingBgSound : MonoBehaviour {
	int sound_check;
	public GameObject soundOn;
	public GameObject soundoff;
	// Use this for initialization
	void Start () {
	
	// A missing BGSOUND reads as 1, so the on icon shows on first launch.
	sound_check = PlayerPrefs.GetInt("BGSOUND",1);
                if(sound_check==0)
		{
			soundoff.gameObject.SetActive(true);
		}
		else
		{
			soundOn.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
