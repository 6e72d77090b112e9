/*
 * Tapping opens the privacy policy page in the device browser.
 */
using UnityEngine;

public class PrivacyPolicy : MonoBehaviour {
	

			void Start () {
		
			}

			void OnMouseDown(){
					Application.OpenURL("http://gamestudio.example/privacy-policy");
			}
}
