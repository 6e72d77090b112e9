/*
 * Tapping opens the app's store listing through a market URI.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
		void Start () {
		
			}

			void OnMouseDown(){
					Application.OpenURL("market://details?id=APP_PACKAGE_ID");
			}
}
