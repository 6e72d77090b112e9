/*
 * Plays a timed dust effect once per scene start. Both dust objects appear after 0.8 s, dust2
 * hides 0.4 s later, and dust1 hides one second after that.
 */
using UnityEngine;

public class ForParticle : MonoBehaviour {
	public GameObject dust1;
	public GameObject dust2;
	// Use this for initialization
	void Start () {
		Invoke("Wait",.8f);
	
	
	}
	void Wait()
	{
		
		   dust1.SetActive(true);
		   dust2.SetActive(true);
		   Invoke("CenParticle",.4f);
		
		
	}
	void CenParticle()
	{
		
		dust2.SetActive(false);
		Invoke("DCen",1f);
	}
	void DCen()
	{
		dust1.SetActive(false);
	}
}
