/*
 * Tapping plays an optional click, shows the highlighted image, and after half a second loads the
 * Classic scene.
 */
using UnityEngine;

public class PlayCandy : MonoBehaviour {
		public GameObject play_normal;
		public GameObject play_hover;
		public AudioClip touchsound;
		int CheckSound;

		void  Start (){
		
		}
	
		void  StopSound (){
		
		}
	void OnMouseDown(){
				CheckSound = PlayerPrefs.GetInt ("mySound");
				Debug.Log ("Mar" + CheckSound);	
				// Only the click depends on this; mySound of 0, also when unset, means sound on.
				if (CheckSound == 0)
						AudioSource.PlayClipAtPoint (touchsound, transform.position);

				
						play_hover.gameObject.SetActive (true);
						play_normal.gameObject.SetActive (false);
						Invoke ("Wait", 0.5f);
				}
				void Wait ()
				{
						play_normal.gameObject.SetActive (false);
						play_normal.gameObject.SetActive (true);
		Application.LoadLevel("Classic");
				}	

}
