/*
 * Reads the last game's score, raises the stored high score if it was beaten, and shows the high
 * score.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
		public GUIText text;
		private int score;	
		private int highscore;	

		void Start () {
		// Tints the attached GUIText's font white.
		guiText.font.material.color = Color.white;
				score = PlayerPrefs.GetInt("Score");				
				// On first run the current score becomes the high score.
				if(!PlayerPrefs.HasKey("HighScore"))
				{						
						PlayerPrefs.SetInt("HighScore", score);	
						PlayerPrefs.Save();				
						highscore = score;
				}
				else
				{						
						highscore = PlayerPrefs.GetInt("HighScore");                                                                             
						// For example, a stored 120 and a score of 150 saves 150; a score of 120
						// or less leaves it.
						if(score > highscore)                                                                
						{                                                                                    
								PlayerPrefs.SetInt("HighScore", score);                                                                        
								PlayerPrefs.Save();	                                                                        
								highscore = score;                                                                
						}                                                        
				}
				}

			void Update () {

							// Rewritten every frame from the value fixed in Start.
							guiText.text = string.Empty + highscore.ToString ();
	
		}
}
