/*
 * Closes the exit popup with animation. A click plays the touch clip when mySound is 0, sets a
 * closing bool on five Animators and hides the dim background at once. One second later, Wait
 * deactivates the popup objects, after their close animations have had time to run.
 */
using UnityEngine;

public class CencleExitPopup : MonoBehaviour {
	public GameObject exit_popup;
	public GameObject rate;
	public GameObject share_app;
	public GameObject cross;
	public GameObject exit;
	public AudioClip touchsound;
	public int CheckSound;
	public GameObject blackbg;
	public Animator animator;
	public Animator popup;
	public Animator exitpop;
	private bool closing;
	public Animator shareapp;
	public Animator ratepop;
	// Use this for initialization
	void Start () {
	
		// This replaces any Animator assigned in the inspector, so the cross animation always runs
		// on the Animator attached to this object.
		animator=GetComponent<Animator>();
		
		
	
	}
	
	void OnMouseDown()
	{
		CheckSound = PlayerPrefs.GetInt("mySound");
	    Debug.Log("Mar"+CheckSound);
		if(CheckSound==0)
		{AudioSource.PlayClipAtPoint(touchsound, transform.position);
		}
		closing = true;
		if(closing)
		{
			animator.SetBool("cross",closing);
			popup.SetBool("finalexit",closing);
			ratepop.SetBool("ratep",closing);
			exitpop.SetBool("gameexit",closing);
			shareapp.SetBool("sharepop",closing);
		}
		// The delay counts from the click; the objects stay active for that second so the
		// animation states set above can play.
		Invoke("Wait",1f);
		blackbg.SetActive(false);
				
	}
	
	void Wait()
	{
		
		
		exit_popup.gameObject.SetActive(false);
		rate.gameObject.SetActive(false);
	     share_app.gameObject.SetActive(false);
		cross.gameObject.SetActive(false);
		exit.gameObject.SetActive(false);
	
	
	}
}
