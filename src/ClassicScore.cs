/*
 * On load, reads the last classic score and stores it as ClassicHighScore, saving at once, when no
 * high score exists yet or when the score beats it. Update then keeps displaying the high score.
 */
using UnityEngine;

public class ClassicScore : MonoBehaviour 
{private int score;
	private int highscore;
  public GUIText text;
  
  
  	// Use this for initialization
	void Start () 
	{
		
		guiText.font.material.color =Color.white;
		score = PlayerPrefs.GetInt("ClassicScore");
	
		// On the first run, the current score becomes the high score even if it is 0.
		if(!PlayerPrefs.HasKey("ClassicHighScore"))
		{
			PlayerPrefs.SetInt("ClassicHighScore", score);
			PlayerPrefs.Save();
			highscore = score;
		}
		else{
			highscore = PlayerPrefs.GetInt("ClassicHighScore");
			if(score > highscore)
			{
				PlayerPrefs.SetInt("ClassicHighScore", score);
				PlayerPrefs.Save();
				highscore = score;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	 	guiText.text = string.Empty + highscore.ToString();	
	}
}
