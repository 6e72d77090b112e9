/*
 * Tapping plays an optional click, shows the highlighted image, and after half a second loads the
 * TapMax scene.
 */
using UnityEngine;

public class PlayTapMax : MonoBehaviour {
	public GameObject tap_normal;
		public GameObject tap_hover;
		public AudioClip touchsound;
		int CheckSound;
		void Start () {
	
		}
		
		void StopSound (){
		
		}
		void OnMouseDown(){
				CheckSound = PlayerPrefs.GetInt ("mySound");
				Debug.Log ("Mar" + CheckSound);	
				// Only the click depends on this; mySound of 0, also when unset, means sound on.
				if (CheckSound == 0)
						AudioSource.PlayClipAtPoint (touchsound, transform.position);
						tap_hover.gameObject.SetActive (true);
						tap_normal.gameObject.SetActive (false);
						Invoke ("Wait", 0.5f);
				}
				void Wait ()
				{
						tap_normal.gameObject.SetActive (false);
						tap_normal.gameObject.SetActive (true);
		Application.LoadLevel("TapMax");
				}	
}
