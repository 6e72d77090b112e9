/*
 * Tapping shows the highlighted image, then loads the Menu scene after half a second.
 */
using UnityEngine;

public class PlayHighscore : MonoBehaviour {
	
			public GameObject high_normal;
			public GameObject high_hover;
			void Start () {
	
		}
		
			void OnMouseDown(){
					high_hover.gameObject.SetActive(true);
					high_normal.gameObject.SetActive(false);
					// The delay keeps the highlight visible before leaving.
					Invoke("Wait",0.5f);
		
			}
			void Wait(){
					high_normal.gameObject.SetActive(false);
					high_normal.gameObject.SetActive(true);
		Application.LoadLevel("Menu");
			}
}
