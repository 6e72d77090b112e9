/*
 * Preloads an ad on start; a tap shows it after half a second.
 */
using UnityEngine;

public class RandomAdd : MonoBehaviour {
	void Start () {
		  StartApp.StartAppWrapper.loadAd();
			}
			void OnMouseDown(){
			       Invoke("Wait",0.5f);
			     
			    }
         void Wait()
         {  
			StartApp.StartAppWrapper.showAd();
			// Preloads the next ad.
			StartApp.StartAppWrapper.loadAd();    
											
		}
}
