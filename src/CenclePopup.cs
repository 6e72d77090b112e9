/*
 * Closes the mode-selection window. A click plays the touch clip when mySound is 0 and starts
 * close animations on six Animators. After 0.5 s, Pop hides the dim background, and after 1 s,
 * Wait deactivates the mode window and the tap button.
 */
using UnityEngine;

public class CenclePopup : MonoBehaviour {
	public GameObject mode_windwo;
	public GameObject tap_button;
	public Animator animator;
	public Animator playeramimator;
	public Animator classicAnim;
	public Animator TapAnim;
	public Animator shareapp;
	public Animator rate;
	public GameObject blackbg;
	private bool closing;
	public AudioClip touchsound;
	public int CheckSound;
	// Use this for initialization
	void Start () {
		
		animator=GetComponent<Animator>();
	}
	
	void OnMouseDown()
	{
		CheckSound = PlayerPrefs.GetInt("mySound");
		if(CheckSound==0)
		{
			AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
		closing = true;
		if(closing)
		{
			
			animator.SetBool("cencle",closing);
			    playeramimator.SetBool("mode",closing);
			    classicAnim.SetBool("classic",closing);
			    TapAnim.SetBool("tap",closing);
			    shareapp.SetBool("share",closing);
			    rate.SetBool("rate",closing);
			
		}
		// Both delays count from the same click, so the background disappears half a second before
		// the window objects are deactivated.
		Invoke("Pop",0.5f);
		Invoke("Wait",1f);
		
		
	}
	
	void Wait()
	{
		
		   mode_windwo.gameObject.SetActive(false);
	        	tap_button.gameObject.SetActive(false);
		
	}
	
	void Pop()
	{
		blackbg.SetActive(false);
	}
}
