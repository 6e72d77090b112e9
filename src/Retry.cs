/*
 * Tapping shows the preloaded ad, preloads another, plays an optional click and reloads the
 * current scene.
 */
using UnityEngine;

public class Retry : MonoBehaviour {
			public GameObject retry;
			public AudioClip touchsound;
			public int CheckSound;

			void Start ()
			{
			StartApp.StartAppWrapper.loadAd();
			}
			void OnMouseDown(){ 
											StartApp.StartAppWrapper.showAd();
											StartApp.StartAppWrapper.loadAd();
											CheckSound = PlayerPrefs.GetInt ("mySound");
											if (CheckSound == 0)
													AudioSource.PlayClipAtPoint (touchsound, transform.position);

		// loadedLevel is the current scene's index, so the same level restarts.
		Application.LoadLevel(Application.loadedLevel);
					}
}
