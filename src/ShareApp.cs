/*
 * On a tap, plays a click clip when the stored "mySound" value is 0. Half a second later, it
 * starts an Android send intent with a plain text subject and link through the current Unity
 * activity.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour {
	public AudioClip touchsound;
	public GameObject shareapp_normal;
	private int CheckSound;

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown(){
		// GetInt returns 0 when the key has never been set, so a fresh install plays the click.
		CheckSound = PlayerPrefs.GetInt("mySound");
		Debug.Log ("Mar" + CheckSound);
		if(CheckSound == 0)
		{
	    AudioSource.PlayClipAtPoint (touchsound, transform.position);
		}
		// Invoke finds Wait by name, so renaming that method silently stops the share.
		Invoke ("Wait", 0.5F);
	
	}

 void Wait () {
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		// setAction, setType and putExtra each return the Intent itself, which is why these calls
		// are typed to return an AndroidJavaObject.
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "Try this game once it's awesome and very entertaining");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "http://play.google.com/store/apps/details?id=com.ixvilix.brick.breaker");
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	
    }
}
