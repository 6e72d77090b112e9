/*
 * Runs the classic bubble-clearing game on a 7 by 10 grid of coloured bubbles. A first click
 * flood-fills the connected same-coloured group under the cursor and highlights it. A second click
 * inside the group destroys it, adds to the score and calls ReallocateBubbles, which drops bubbles
 * down their columns and pushes non-empty columns right. Update refills empty cells in the two
 * leftmost columns through checkEmpty. After each clear, the grid is scanned for any adjacent
 * same-colour pair; if none exists, a delayed second scan decides the final game over and shows
 * the end panel.
 */
using UnityEngine;
using Assets.Scripts;

public class Classic : MonoBehaviour {

	public GUIText text;
	public GameObject game_over;
	public GameObject retry;
	public GameObject exit;
	public GameObject more_app;
	public int CheckSound;
	private const int BubbleColumns = 7;
	private const int BubbleRows = 10;
	private const int minBubblesToRemove = 2;
	public GameObject Explosion;
	public AudioClip coloumnSound;
	public GameObject BubbleParameter;
	/// <summary>
	/// The grid is indexed [column, row], with row 0 at the bottom (y = 0) and column 0 at the
	/// left. A null entry marks an empty cell. Each bubble's GameObject name "column-row" must
	/// match its slot, because clicks and clears read coordinates back from the name.
	/// </summary>
	private Bubble[ , ] BubblesArray = new Bubble[BubbleColumns, BubbleRows];
	private Bubble[ , ] BubblesArrayOld = new Bubble[BubbleColumns, BubbleRows];
	private Material selectedBubbleColor;
	private int score;
	private bool AreBubblesSelected;
	private bool IsGameOver;
	private bool gameover;
	private bool bubblesReallocated;
	/// <summary>
	/// Only AgainCheckIsGameOver sets this to true; while it stays true, Update shows the game-over
	/// panel every frame.
	/// </summary>
	private bool finalGameOver;
	/// <summary>
	/// Holds the group found by MarkBubbles. A new list is created on each first click and kept
	/// until the second click either clears the group or restores its colours.
	/// </summary>
	private System.Collections.Generic.List<Bubble> SelectedBubbles = new System.Collections.Generic.List<Bubble>();
	/// <summary>
	/// False while an AgainCheckIsGameOver call is pending, so a later clear cannot schedule a
	/// second one.
	/// </summary>
	private bool isCheckingContinue=true;
	
	// Use this for initialization
	void Start () {
		isCheckingContinue=true;	
		Time.timeScale=1f;
		// The score text is reset to white because GotoHighscore turns this font material gray at
		// game over.
		guiText.font.material.color =Color.white;
		selectedBubbleColor = Resources.Load("Materials/whiteMaterial") as Material;
		AreBubblesSelected = false;
		IsGameOver = false;
		gameover = false;
		InitializeBubbles();
		CheckSound = PlayerPrefs.GetInt("mySound");
	}
	
	/// <summary>
	/// Plays the column sound when mySound is 0, then fills every empty cell of columns 0 and 1
	/// with a new random bubble at its grid position. Returns true if any bubble was added. The
	/// leftmost columns are the ones refilled because ReallocateBubbles moves empty columns to the
	/// left.
	/// </summary>
	private bool checkEmpty()
	{
		
		CheckSound=PlayerPrefs.GetInt("mySound");
		Debug.Log("Mar"+CheckSound);
		if(CheckSound ==0)
		{
			AudioSource.PlayClipAtPoint(coloumnSound,transform.position);
		}
		
		bool added = false;
				for(int c=0;c<=1;c++)
				{
					for(int r=0;r<BubbleRows;r++)
					{
						
						if(BubblesArray[c,r]==null && c<2 && r< BubbleRows)
						{		
								MyMaterial color = MyMaterial.GetRandomMaterial();
						
								GameObject bubbleObject =(GameObject) Instantiate(BubbleParameter, new Vector3(c * BubbleParameter.transform.localScale.x, 
					        													   r * BubbleParameter.transform.localScale.y, 0), Quaternion.identity);
					        		    bubbleObject.tag = color.ColorName;
					        
					        			BubblesArray[c,r] = new Bubble(bubbleObject, color);
					        			bubbleObject.name = c.ToString() + "-" + r.ToString();
					        			bubbleObject.transform.renderer.material = color;
			    			    		added=true;
			    			    	
						}
					}
				}
				for(int i =0;i<BubbleColumns;i++)
				{
					for(int j=0;j<BubbleRows;j++)
					{	
						if(i==0)
						{
							BubblesArrayOld[i,j]=BubblesArray[i,j];
						}
						else
						{					
							BubblesArrayOld[i,j]=BubblesArrayOld[i,j];
					   }
						
					}
					
				}
				BubblesArray=BubblesArrayOld;
		return added;
	}
	
	/// <summary>
	/// Fills all 70 cells with random bubbles. Each bubble is placed at column times the prefab's x
	/// scale and row times its y scale, so the grid grows right and up from the origin.
	/// </summary>
	private void InitializeBubbles()
	{
		for(int i = 0; i < BubbleColumns; i++)
		{
			for(int r = 0; r < BubbleRows; r++)
			{
				MyMaterial color = MyMaterial.GetRandomMaterial();
				
				GameObject bubbleObject =(GameObject) Instantiate(BubbleParameter, new Vector3(i * BubbleParameter.transform.localScale.x, 
					        													   r * BubbleParameter.transform.localScale.y, 0), Quaternion.identity);
					        		    // The tag holds the colour name. MarkBubbles and both
					        		    // game-over scans compare tags, not materials, so Unity
					        		    // needs a tag defined for every colour name.
					        		    bubbleObject.tag = color.ColorName;
					        
					        			BubblesArray[i,r] = new Bubble(bubbleObject, color);
					        			bubbleObject.name = i.ToString() + "-" + r.ToString();
					        			bubbleObject.transform.renderer.material = color;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// bubblesReallocated is true only in a frame where a clear ran ReallocateBubbles, so the
		// game-over scan runs once per clear.
		bubblesReallocated = false;
		BubblesArrayOld=BubblesArray;
		// Only the bottom cells of columns 0 and 1 are tested. Because && short-circuits,
		// checkEmpty runs only when one of them is empty. A single call refills both columns, so
		// the test for column 1 then fails and the sound plays once per refill.
		for(int c = 0; c <= 1; c++)
		{
			for(int r = 0; r < 1; r++)
			{
				
				if(BubblesArray[c,r] == null && c < BubbleColumns && r < BubbleRows && checkEmpty())
				{
					
				}
			}
		}
        
        if(Input.GetButtonDown("Fire1"))
        {
	        RaycastHit hit;
	        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        if(Physics.Raycast(ray, out hit,Mathf.Infinity))
	        {
			
	            GameObject hitBubble = hit.transform.gameObject;
			    // Grid coordinates are parsed from the "column-row" name of the hit object, not
			    // from its position.
			    int hitColumn = int.Parse(hitBubble.name.Split('-')[0]);
			    int hitRow = int.Parse(hitBubble.name.Split('-')[1]);
			    
			    
			    Bubble CurrentBubble = BubblesArray[hitColumn, hitRow];
			    
			    // A first click selects a group. A second click clears the group if it lands
			    // inside it, or cancels the selection otherwise.
			    if(AreBubblesSelected == false)
			    {
					if(CurrentBubble != null)
					{
				    	SelectedBubbles = new System.Collections.Generic.List<Bubble>();
	                	MarkBubbles(CurrentBubble, hitColumn, hitRow, CurrentBubble.GameObject.tag);
					    	// A group of one cannot be cleared. Its highlight is undone and Update
					    	// returns at once, skipping the rest of this frame.
					    	if(SelectedBubbles.Count < minBubblesToRemove)
				       	{
							   foreach(Bubble bs in SelectedBubbles)
							   {
						   	   		bs.GameObject.transform.renderer.material = bs.OriginalBubbleMaterial;
						   
	                       	   }
				            return;
			        	 }
			     	AreBubblesSelected = true;
					}
				}
	           
	        	
	            else if(AreBubblesSelected == true)
                {
	                if(SelectedBubbles.Contains(CurrentBubble) && SelectedBubbles.Count >= minBubblesToRemove)
	                {
		                // Each clear scores the group size plus 5; for example, clearing a group
		                // of 4 adds 9.
		                score += SelectedBubbles.Count + 5;
		             	guiText.text = string.Empty + score.ToString();
						// ClassicScore.Start later reads this key to decide whether
						// ClassicHighScore should be raised.
						PlayerPrefs.SetInt("ClassicScore", score);
		            
		                foreach(Bubble b in SelectedBubbles)
		                {
			              int bubbleColumn = int.Parse(b.GameObject.name.Split('-')[0]);
			               int bubbleRow = int.Parse(b.GameObject.name.Split('-')[1]);
			                
			                GameObject explosionObject = Instantiate(Explosion, BubblesArray[bubbleColumn,bubbleRow].GameObject.transform.position, BubblesArray[bubbleColumn,bubbleRow].GameObject.transform.rotation) as GameObject;
			                Destroy(explosionObject, 0.5f);
			                Destroy(BubblesArray[bubbleColumn, bubbleRow].GameObject);
			                BubblesArray[bubbleColumn, bubbleRow] = null;
                       }
					       bubblesReallocated = false;
		                   // This compacts the grid and sets bubblesReallocated, which triggers
		                   // the game-over scan further down in this same frame.
		                   ReallocateBubbles();
                  }
                  else
                  {
		              foreach(Bubble b in SelectedBubbles)
		              {
			       	   		b.GameObject.renderer.material = b.OriginalBubbleMaterial;
			    
	            	   }
		              
	                 }
	                 AreBubblesSelected = false;
                 }
		    }
	            
	        IsGameOver = false;
	   	 	if(bubblesReallocated==true)
	     	{
	     		CheckIsGameOver();
		    	// When no move remains, the result is not final yet. AgainCheckIsGameOver rescans
		    	// after 2 s, by which time checkEmpty may have refilled emptied columns and
		    	// created a pair, and only that rescan sets finalGameOver.
		    	if(IsGameOver && isCheckingContinue==true)
		 	    {
				   	isCheckingContinue=false;
				   	Invoke("AgainCheckIsGameOver",2f);
		   	    }
	        }
        }
        
		
			if(finalGameOver)
			{
			
				GotoHighscore();		
			}


	}
	
	/// <summary>
	/// Shows the game-over panel and its buttons and turns the score text gray. Update calls this
	/// every frame once finalGameOver is set, and each call sets the same state.
	/// </summary>
	void GotoHighscore()
	{
		game_over.gameObject.SetActive(true);
		guiText.font.material.color = Color.gray;
		retry.gameObject.SetActive(true);
		exit.gameObject.SetActive(true);
		more_app.gameObject.SetActive(true);
		
		
		
	}
	
	
	
	/// <summary>
	/// A depth-first flood fill. Each bubble whose tag matches is painted with the selection
	/// material and added once, then its four orthogonal neighbours are visited, while null cells
	/// and other colours stop the spread. The Contains check stops revisits; for example, clicking
	/// one of three same-coloured bubbles laid out in an L selects all three.
	/// </summary>
	private void MarkBubbles(Bubble bubble, int column, int row, string colorToCompare)
	{
	  	if(bubble != null)
	  	{
		 	if(bubble.GameObject.tag == colorToCompare)
		 	{
				if(SelectedBubbles.Contains(bubble))
					return;
					
				bubble.GameObject.transform.renderer.material = selectedBubbleColor;
				SelectedBubbles.Add(bubble);
				if(row > 0)
				{
		  			MarkBubbles(BubblesArray[column, row - 1], column, row - 1, colorToCompare);
		  		}
		   		if(column > 0)
		   		{
		  			MarkBubbles(BubblesArray[column - 1, row], column - 1, row, colorToCompare);
		  		}
		   		if(column < BubbleColumns - 1)
		   		{
		  			MarkBubbles(BubblesArray[column + 1, row], column + 1, row, colorToCompare);
		   		}
		    	if(row < BubbleRows - 1)
		    	{
		   			MarkBubbles(BubblesArray[column, row + 1], column, row + 1, colorToCompare);
		   		}
				
	        }
	   		
		 	else
		 	{
		 		return;
		 	}
	  	}
	}
	
	/// <summary>
	/// Returns false without scanning while a group is selected. Otherwise it compares each bubble
	/// with the cell above it and the cell to its right, which covers every adjacent pair once. Any
	/// matching pair returns false; if there is none, IsGameOver is set.
	/// </summary>
	private bool CheckIsGameOver()
	{
		
		if(AreBubblesSelected)
		{
			return false;
		}
	
		for(int c = 0; c < BubbleColumns; c++)
		 	{
		  		for(int r = 0; r < BubbleRows; r++)
		  		{	
						if(BubblesArray[c, r] == null)
							continue;
							
					
		  				if(r < BubbleRows - 1 && BubblesArray[c, r + 1] != null)
		  				{
		 	  				if(BubblesArray[c, r].GameObject.tag == BubblesArray[c, r + 1].GameObject.tag)
		  					{
		  	  					return false;
		  	  				}
		  				}
			  		
			  			if (c < BubbleColumns - 1)
			   				{
			  					if(BubblesArray[c + 1, r] == null)
									continue;

			  					if(BubblesArray[c, r].GameObject.tag == BubblesArray[c + 1, r].GameObject.tag)
			  					{
			   	   					return false;
			  	  				}
			  				}
			   	}
			   }
			   IsGameOver = true;
			 
			    bubblesReallocated = false;
			   return true;
			}
			
			/// <summary>
			/// This is the delayed rescan invoked 2 s after CheckIsGameOver found no move. It
			/// resets the flags first, so every exit leaves isCheckingContinue true and a later
			/// clear can schedule another rescan. It sets finalGameOver only if there is still no
			/// adjacent pair with the same tag.
			/// </summary>
			private bool AgainCheckIsGameOver()
			{
		
				finalGameOver=false;
				IsGameOver=false;
				isCheckingContinue=true;
		
			if(AreBubblesSelected)
			{
					isCheckingContinue=true;
					return false;
			
			}
	
			for(int c = 0; c < BubbleColumns; c++)
		 	{
		  		for(int r = 0; r < BubbleRows; r++)
		  		{	
						if(BubblesArray[c, r] == null)
							continue;
							
					
		  				if(r < BubbleRows - 1 && BubblesArray[c, r + 1] != null)
		  				{
		 	  				if(BubblesArray[c, r].GameObject.tag == BubblesArray[c, r + 1].GameObject.tag)
		  					{
		  	  					isCheckingContinue=true;
									return false;
		  	  				}
		  				}
			  		
			  			if (c < BubbleColumns - 1)
			   				{
			  					if(BubblesArray[c + 1, r] == null)
									continue;

			  					if(BubblesArray[c, r].GameObject.tag == BubblesArray[c + 1, r].GameObject.tag)
			  					{
									isCheckingContinue=true;
									return false;
			  	  				}
			  				}
			   	}
			   }
			   finalGameOver=true;
			 
			   bubblesReallocated = false;
			   return true;
			}
			
	/// <summary>
	/// Applies gravity inside each column, then shifts non-empty columns to the right so that empty
	/// columns gather on the left. Finally it sets bubblesReallocated for the game-over scan.
	/// </summary>
	private void ReallocateBubbles()
	{
		
		for(int c = 0; c < BubbleColumns; c++)
		{
			// Repeated passes move each bubble into a null cell below it. For example, rows 0 to 3
			// holding [null, A, null, B] become [A, null, null, B], then [A, null, B, null], then
			// [A, B, null, null].
			for(int r = BubbleRows - 1; r >= 0; r--)
			{
				for(int r2 = 0; r2 <= r - 1; r2++)
				{
					if(BubblesArray[c, r2] == null && BubblesArray[c, r2 + 1] != null)
					{
						BubblesArray[c, r2] = BubblesArray[c, r2 + 1];
			    		BubblesArray[c, r2 + 1] = null;
			    		// This pass changes only the array slot and the name; it does not move the
			    		// transform.
			    		BubblesArray[c, r2].GameObject.name = c.ToString() + "-" + r2.ToString();
			    	}
				}
			}
		}

		// After gravity, a null bottom cell means the whole column is empty. An empty column swaps
		// with its left neighbour; for example, [X, empty, Y] becomes [empty, X, Y], leaving
		// column 0 for checkEmpty to refill.
		for(int c = BubbleColumns - 1; c >= 0; c--)
		{
			for(int c2 = 1; c2 <= c; c2++)
			{
				if(BubblesArray[c2, 0] == null && BubblesArray[c2 - 1, 0] != null)
				{
					for(int r = 0; r < BubbleRows; r++)
					{
		 				if(BubblesArray[c2 - 1, r] == null)
							continue;

	 	  				BubblesArray[c2, r] = BubblesArray[c2 - 1, r];
						BubblesArray[c2 - 1, r] = null;
						// Each shifted bubble is moved one prefab width to the right to match its
						// new column.
						BubblesArray[c2, r].GameObject.transform.position += new Vector3(BubbleParameter.transform.localScale.x, 0, 0);
						BubblesArray[c2, r].GameObject.name = c2.ToString() + "-" + r.ToString();
		  			}
				}
			}
		}


		bubblesReallocated = true;
	}
	
}
