using UnityEngine;

public class BackToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
			if(Input.GetKeyDown(KeyCode.Escape))
			{
			
				// Invoke runs on scaled time, so time is restored first or the one-second delay
				// would never end.
				Time.timeScale=1;
				Invoke("Wait",1f);
			
			}
	
	
	}
	
	void Wait()
	{
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
		Application.LoadLevel("Menu");
	}
}
