/*
 * Opens the mode-selection window on click. It plays the touch clip when mySound is 0, then after
 * 0.8 s Wait shows the dim background, the mode window and the tap button.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	
	public GameObject play_normal;
	public GameObject mode_windwo;
	public GameObject tap;
	public AudioClip touchsound;
	int CheckSound;
	bool check=true;
	public GameObject blackbg;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown () {
		
		check = false;
		CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
				
	// Clicks are not blocked during the delay, so each click schedules its own Wait, and every
	// Wait activates the same objects.
	Invoke("Wait",.8f);
		
	}
	void Wait()
	{
		
		check = false;
		blackbg.SetActive(true);
		mode_windwo.gameObject.SetActive( true);
		tap.gameObject.SetActive( true);
	}
	void Pop()
	{
 
	}
	
}
