/*
 * Builds and runs the crossword grid for the current puzzle. It creates a gridsize×gridsize array
 * of tile objects, marks the cells each word covers, numbers the clue starts and reveals words as
 * they are solved. Puzzle data lives in the static DetectionAndSwipe.currentPuzzle, and
 * FillDataInGrid copies its word list into the private words array, which GridForm, crosswords,
 * crosscheck, SwipeChk and Tutorial then read. crosscheck paints a solved word, adds its clue to
 * the sorted Across/Down lists, and writes tile textures, colors, list indices and the
 * SwipeRevealed letter grid back into currentPuzzle before saving. When every word is revealed,
 * Update starts levelCompleteObj, which calls SettingForNextPuzzle to reset saved state and
 * advance the level; NextPuzzle, registered as a notification observer, then tears down the grid
 * and starts the next puzzle.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;

public class GridFormer : MonoBehaviour
{
	
	public GameObject gridplane,GridWindow,TextMeshes,LevelCompleteObj,BottomGoDown,Grid,LevelCompleteTitle,LevelCompleteCoins,tutText;
	/// <summary>
	/// Grid of revealed letters indexed [row][column], with "_" for cells not yet revealed;
	/// crosscheck writes the upper-case letter of each solved word's cells. It is replaced rather
	/// than cleared in Awake, Start, SettingForNextPuzzle and NextPuzzle, so other holders of the
	/// old reference keep the old grid.
	/// </summary>
	public static System.Collections.Generic.List<System.Collections.Generic.List<string>> SwipeRevealed = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
	/// <summary>
	/// Tile objects indexed [row, column]; GridForm fills every cell, and NextPuzzle destroys them
	/// all.
	/// </summary>
	public GameObject[,] Arrayof;
	/// <summary>
	/// Clue number stored on the start cell of each numbered word and 0 everywhere else;
	/// DownAndAcross and crosscheck read it to build "3 Across" and "3." labels.
	/// </summary>
	public int[,] textValue;
	/// <summary>
	/// rowp/colp hold the tile under the press frame, and rowprev/colprev are refreshed every frame
	/// while the button stays held, so together they give the start and current end of a drag.
	/// </summary>
	public int gridsize,position,rowp,colp,rowprev,colprev,fontlength;
	/// <summary>
	/// One grid word: its answer, start cell and direction; as filled by FillDataInGrid, vertical
	/// is always the inverse of horizontal.
	/// </summary>
	private struct listobjects
	{
		public string answer;
		public bool horizontal,vertical;
		public int startposrow,startposcoloumn;
	} 
	
	public Camera m_cam;
	private RaycastHit hit;
	private string singlefont,lastanswer;
	private listobjects[] words;
	public Vector3 tempPos;
	public GameObject Hand,HelpText,StartText;
	private GameObject swiper;
	public bool direct ;
	
	/// <summary>
	/// Answers solved in this session; crosscheck adds each one at most once, and Start may replace
	/// it with the saved RevealedAnswers list.
	/// </summary>
	public static System.Collections.ArrayList Revealed;
    /// <summary>
    /// crosscheck only builds Down clue text while verC &gt; 0 and Across clue text while horC &gt;
    /// 0; Start zeroes both.
    /// </summary>
    public static int horC, verC;
	/// <summary>
	/// Latch that makes the level-complete sequence start once per puzzle; revealAllwords also
	/// stops when it sees it set, and NextPuzzle clears it.
	/// </summary>
	public static bool isPuzzleComplete=false;
	
	private int[] StartRows, StartColumns;
	/// <summary>
	/// One-based index of the next empty Across/Down text slot, so after a clue is placed horNo - 1
	/// slots are filled (for example, horNo 3 means Across1 and Across2 hold clues).
	/// </summary>
	private int horNo, verNo;
	public TextMesh DownOrAcross;
	/// <summary>
	/// Set outside this class to request a bulk solve; Update consumes it once to start
	/// revealAllwords, and while it is true the per-word win handling in Update is skipped.
	/// </summary>
	public static bool crossSolve;
	/// <summary>
	/// Tutorial publishes the demonstrated word's start cell (rowNo, colNo), direction and answer
	/// through these statics.
	/// </summary>
	public static bool directonOf;
	public static string swipedTutorial;
	
	public static BoxCollider[] boxx;
	/// <summary>
	/// Tutorial skips a direction whose flag is set and ends the tutorial once both are set.
	/// </summary>
	public static bool hoCo = false;
	public static bool veCo = false;
	
	public static int rowNo, colNo;

    public TextMesh TMScore1;
    public TextMesh TMScore2;
	/// <summary>
	/// Pack 0 uses an 8×8 grid and every other pack a 10×10 grid; the arrays have to be sized here
	/// because GridForm and crosswords index them up to gridsize - 1.
	/// </summary>
	void Awake()
  	{
			NotificationCentre.AddObserver(this, "NextPuzzle");
			if(GS.packNum == 0){
		    		gridsize = 8;
			} else {
				gridsize = 10;
			}
			Arrayof = new GameObject[gridsize,gridsize];
			textValue = new int[gridsize,gridsize];
			SwipeRevealed = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
	
  }
	
	void Start()
	{
			// When the level counter has passed the pack's last level, mark the pack complete,
			// save and show the Game-Completed popup, returning before any grid state is set up.
			if(GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum])
			{
    		GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
    		GS.SavePlayerPrefabs();
				NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this, "PopupIn", new ButtonEventArgs(this, "Game-Completed", this.gameObject)));
    		return;
    	}
			horC = verC = 0;
			Revealed = new System.Collections.ArrayList();
			swiper = GameObject.Find("SwipeObj").gameObject;
			// Start from an empty "_" letter grid; the saved SwipedList replaces it below when
			// present.
			for (int i = 0; i < gridsize; i++) {
				SwipeRevealed.Add(new System.Collections.Generic.List<string>());
				for (int j = 0; j < gridsize; j++) {
					SwipeRevealed[i].Add( "_");
				}
		  }
			horNo= verNo=1;
			// There are seven Across and seven Down text slots; a "_" in the saved clue arrays
			// marks an empty slot.
			for(int i = 0 ; i <7;i++)
			{
				if(DetectionAndSwipe.currentPuzzle.horizontalAnswer[i] != "_")
				{
					GameObject.Find("Across"+(i+1)).GetComponent<TextMesh>().text = DetectionAndSwipe.currentPuzzle.horizontalAnswer[i];
				}
				else
				{
					GameObject.Find("Across"+(i+1)).GetComponent<TextMesh>().text = string.Empty;
				}
				if(DetectionAndSwipe.currentPuzzle.VerticallAnswer[i] != "_")
				{
					GameObject.Find("Down"+(i+1)).GetComponent<TextMesh>().text = DetectionAndSwipe.currentPuzzle.VerticallAnswer[i];
				}
				else
				{
					GameObject.Find("Down"+(i+1)).GetComponent<TextMesh>().text = string.Empty;
				}
			}
			if(DetectionAndSwipe.currentPuzzle.RevealedAnswers != null || DetectionAndSwipe.currentPuzzle.RevealedAnswers.Count > 0 )
			{
				Revealed = DetectionAndSwipe.currentPuzzle.RevealedAnswers;
			}
			// Saved list indices override the default of 1 only when greater, so a saved horZIndex
			// of 3 resumes with two Across clues already listed.
			if(DetectionAndSwipe.currentPuzzle.horZIndex > 1)
			{
				horNo = DetectionAndSwipe.currentPuzzle.horZIndex;
			}
			if(DetectionAndSwipe.currentPuzzle.verIndex > 1)
			{
				verNo = DetectionAndSwipe.currentPuzzle.verIndex;
			}
			if(DetectionAndSwipe.currentPuzzle.SwipedList != null || DetectionAndSwipe.currentPuzzle.SwipedList.Count > 0 )
			{
				SwipeRevealed = DetectionAndSwipe.currentPuzzle.SwipedList;
			}
	
			TMScore1.text = TMScore2.text = GS.PlayerSelection.HighScore.ToString();
	}
	
	void Update ()
	{
			// The hint hand shows only while at least one tutorial step is unfinished and showHand
			// is set.
			if((GS.PlayerSelection.IsFirstWordHelp && GS.PlayerSelection.IsSecondWordHelp) || !DetectionAndSwipe.showHand)
			{
				Hand.SetActiveRecursively(false);
			}
			else
			{
				Hand.SetActiveRecursively(true);
			}	
			// Same past-the-last-level guard as Start, without the popup; returning here skips all
			// input handling for the frame.
			if(GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum])
			{
    		GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
    		GS.SavePlayerPrefabs();
    		return;
    	}
		  DownOrAcross.text = DetectionAndSwipe.downAndAcrossString;
		
			// After a winning swipe, once the swipe object reports it has returned and the camera
			// is back, each word's tiles are requested with a "row,column" key. Both flags are
			// then cleared so this runs once per win, and the score text and leaderboard are
			// refreshed.
			if(swiper.GetComponent<DetectionAndSwipe>().isreturn && swiper.GetComponent<DetectionAndSwipe>().camreturnedback && swiper.GetComponent<GameLogic>().IsWin)
			{
					if(!crossSolve)
					{
						foreach(ImageData imgD in DetectionAndSwipe.currentPuzzle.WordList)
						{
							GameObject.Find("SwipeObj").GetComponent<DetectionAndSwipe>().GetListOfBoxes(
								imgD.IsHorizontal , imgD.Row + "," + imgD.Column);
						}
						swiper.GetComponent<DetectionAndSwipe>().isreturn= false;
						swiper.GetComponent<DetectionAndSwipe>().camreturnedback = false;
              TMScore1.text = TMScore2.text = GS.PlayerSelection.HighScore.ToString();
						PlayGameServices.submitScore(GS.LeaderBoardIdGP,GS.PlayerSelection.HighScore);
					}
			}
			// Only tiles tagged UnBlock (cells covered by a word) respond; while held, the last
			// hovered cell and the swipe Direction are recorded every frame.
			if(Input.GetMouseButton(0))
			{
				if(Physics.Raycast(m_cam.ScreenPointToRay(Input.mousePosition), out hit, 100f))
				{
					GameObject	gameObj = hit.collider.gameObject;
					if(gameObj.tag == "UnBlock")
					{	
						direct = swiper.GetComponent<DetectionAndSwipe>().Direction;
						rowprev = gameObj.GetComponent<GetPosition>().Row;
						colprev = gameObj.GetComponent<GetPosition>().Column;
					}
				}
			} 
			// The press frame records the cell where the drag started.
			if (Input.GetMouseButtonDown(0))
			{
				if(Physics.Raycast(m_cam.ScreenPointToRay(Input.mousePosition), out hit, 100f))
				{		
					GameObject	gameObj = hit.collider.gameObject;
					if(gameObj.tag == "UnBlock")
					{
						rowp = gameObj.GetComponent<GetPosition>().Row;
						colp =  gameObj.GetComponent<GetPosition>().Column;
					}
				}
			}
	
			if(crossSolve)
			{
				// The flag is cleared before starting the coroutine so a single request starts
				// only one reveal.
				crossSolve = false;
				StartCoroutine("revealAllwords");
			}
			// The puzzle counts as complete when every word's answer is in RevealedAnswers; the >
			// 0 test keeps an empty word list with an empty revealed list (0 == 0) from counting
			// as complete.
			if(DetectionAndSwipe.currentPuzzle.RevealedAnswers.Count == DetectionAndSwipe.currentPuzzle.WordList.Count && DetectionAndSwipe.currentPuzzle.RevealedAnswers.Count > 0)
			{
				
				if(!isPuzzleComplete)
				{
					isPuzzleComplete = true;
					StartCoroutine(levelCompleteObj());
				}
			}
	}
	/// <summary>
	/// Runs the level-complete sequence. SettingForNextPuzzle runs first, so saved progress is
	/// reset and the level counter advanced before the animations play. The sequence then slides
	/// out the clue panel and grid, shows the completion popup, grants 100 coins and clears the
	/// session's revealed list.
	/// </summary>
	public IEnumerator levelCompleteObj()
	{
			SettingForNextPuzzle();
			yield return new WaitForSeconds(1f);
			// The clue panel slides down first, and its texts are cleared a second later once it
			// is off screen.
			iTween.MoveTo(TextMeshes,iTween.Hash("Time",0.6f,"y",-15));
			yield return new WaitForSeconds(1f);
			for(int i = 0 ; i <7;i++)
			{
				GameObject.Find("Across"+(i+1)).GetComponent<TextMesh>().text = string.Empty;
				GameObject.Find("Down"+(i+1)).GetComponent<TextMesh>().text = string.Empty;
			}
			
			// The win sound is skipped when it is already playing.
			if(!SoundController.isWinSoundPlaying)
				NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this,"AudioPlaySFX",1));
			
		  iTween.MoveTo(GridWindow,iTween.Hash("Time",0.5f,"y",12));
			
			iTween.MoveTo(GameObject.Find("TopLine"),iTween.Hash("Time",0.5f,"y",14));
			iTween.MoveTo(GameObject.Find("MASK1"),iTween.Hash("Time",0.5f,"y",14));
			iTween.MoveTo(GameObject.Find("MASK2"),iTween.Hash("Time",0.5f,"y",-14));
			iTween.MoveTo(GameObject.Find("GridWindowHeader"),iTween.Hash("y",15f, "time",1f));
			iTween.ScaleTo(GameObject.Find("GridWindow"),iTween.Hash("Time",0.25f,"x",0.8f,"y",0.8f));
			yield return new WaitForSeconds(0.5f);
			LevelCompleteObj.SetActiveRecursively(true);
			NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this, "PopupIn", new ButtonEventArgs(this, "Level-Completed", this.gameObject)));
			LevelCompleteCoins.SetActiveRecursively(false);
			yield return new WaitForSeconds(1f);
			LevelCompleteCoins.SetActiveRecursively(true);
			GS.PlayerSelection.Coins += 100;
			NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this,"AudioPlaySFX",0));
			Revealed.Clear();
	}
	/// <summary>
	/// Solves every word not yet revealed, one per second after an initial 0.8 s pause. Each word
	/// gains a point of high score, runs crosscheck, bumps tempPackLevel and saves. If the puzzle
	/// completes mid-loop, which happens once crosscheck adds the last answer and Update notices,
	/// it stops at once; both exit paths clear isHelperActive.
	/// </summary>
	public IEnumerator revealAllwords()  
	{
		yield return new WaitForSeconds(0.8f);
		foreach(ImageData imgD in DetectionAndSwipe.currentPuzzle.WordList)
		{
			if(isPuzzleComplete)
			{
					DetectionAndSwipe.isHelperActive = false;
					yield break;
			}
			// The layer is switched to LevelComplete unless the ads layer is showing.
			if(IxlaVel.Gaming.Engine.GameEngine.CurrentLayer != "Ads")	
					IxlaVel.Gaming.Engine.GameEngine.CurrentLayer = "LevelComplete";	
			if(!DetectionAndSwipe.currentPuzzle.RevealedAnswers.Contains(imgD.Answer))
			{
					NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(
						this,"AudioPlaySFX",4));
					GS.PlayerSelection.HighScore ++ ;
          TMScore1.text = TMScore2.text =GS.PlayerSelection.HighScore.ToString();
					StartCoroutine(crosscheck(imgD.Answer));
					GS.PlayerSelection.tempPackLevel[GS.packNum]++;
					GS.SavePlayerPrefabs();
					yield return new WaitForSeconds(1f);
			}
		}
		PlayGameServices.submitScore(GS.LeaderBoardIdGP,GS.PlayerSelection.HighScore);
		DetectionAndSwipe.isHelperActive = false;
	}
  //used for instiantiate the grid plane 
  public void GridForm()
  {
		// Clue numbers start at 1 and increase only for start cells that are not already numbered.
		int clueNumber =1;
	    float tileStep ;
		// Tile spacing matches tile scale, so both grid sizes span the same width: 8 × 1.35 = 10.8
		// and 10 × 1.08 = 10.8 units.
		if(gridsize == 8)
		{
			gridplane.transform.localScale = new Vector3(1.35f, 1.35f, 0.0f);	
			tileStep = 1.35f;
		}
		else 
		{
			gridplane.transform.localScale = new Vector3(1.08f, 1.08f, 0.0f);	
			tileStep = 1.08f;
		}
		// instantiate and associate all the grid boxes with 0 and grey tag
		for(int i =0 ; i <= gridsize-1;i++)
		{
			for(int j = 0; j <= gridsize-1;j++)
			{
				// Cell [row j, column i] is placed at tempPos + (-i·step, -j·step), so columns
				// advance in -x and rows in -y; for example, on the 8×8 grid, cell [2,3] lands at
				// tempPos + (-4.05, -2.7, 0). Every cell starts as a Grey tile on layer 8 with no
				// clue number.
				Arrayof[j,i] = Instantiate(gridplane,tempPos + new Vector3(tileStep*-i,tileStep*-j,0.0f),Quaternion.Euler(0, 0, 0))as GameObject;
		        Arrayof[j,i].transform.parent = this.transform;
				Arrayof[j,i].GetComponent<GetPosition>().Row = j;
				Arrayof[j,i].GetComponent<GetPosition>().Column = i;
				Arrayof[j,i].tag="Grey";
				Arrayof[j,i].layer =8;
				textValue[j,i] = 0;
				
				
			}
		}
		SwipeColor.GridObj = Arrayof;
		// Labels text1 to textN, where N is the word count, are blanked; these label objects have
		// to exist in the scene.
		for(int no =1;no<=words.Length;no++)
		{
			GameObject.Find("text"+no.ToString()).GetComponent<TextMesh>().text = string.Empty;
			
		}
		// generate the numbering for the words
		foreach (ImageData imgs in DetectionAndSwipe.currentPuzzle.WordList){
			if(clueNumber <= words.Length)
			{
				TextMesh text = GameObject.Find("text"+clueNumber.ToString()).GetComponent<TextMesh>();
				
				text.gameObject.layer = 8;
				text.characterSize = 0.04f;
				if(textValue[imgs.Row,imgs.Column] == 0){
				text.text = clueNumber.ToString();
				text.transform.parent = this.transform;
				text.transform.localScale = new Vector3(1f,1f,1f);
				text.transform.eulerAngles = new Vector3(0,180,0);
				if(gridsize == 8)
		        text.transform.localPosition = new Vector3(0.3f,0.22f,0.25f)+Arrayof[imgs.Row,imgs.Column].transform.localPosition;
				else
		        text.transform.localPosition = new Vector3(0.29f,0.23f,0.25f)+Arrayof[imgs.Row,imgs.Column].transform.localPosition;
				// Labels on the last two rows are raised a little. Right-side columns are nudged
				// in +x on both sizes: columns 6–7 on the 8×8 grid and columns 5–9 on the 10×10
				// grid.
				if(imgs.Row >= gridsize-2)
				{
					text.transform.localPosition = new Vector3(0f,0.1f,0f) + text.transform.localPosition;
				}
				if(imgs.Column >= gridsize-2 && gridsize == 8)
				{
					text.transform.localPosition = new Vector3(0.13f,0,0f) + text.transform.localPosition;
				}
				if(imgs.Column >= gridsize-5 && gridsize == 10)
				{
					text.transform.localPosition = new Vector3(0.11f,0,0f) + text.transform.localPosition;
				}
				textValue[imgs.Row,imgs.Column] = clueNumber;
				clueNumber++;
				}
			}
		}
		boxx = new BoxCollider[64];
		// Caches every BoxCollider under the grid, tiles included, for ColliderOnOff and other
		// scripts that read boxx.
		boxx = gameObject.GetComponentsInChildren<BoxCollider>();
	}
	
	/// <summary>
	/// Turns every child collider on or off, then re-greys each non-word cell and disables its
	/// collider again, so even with onoff true only word cells stay tappable. On the 10×10 grid,
	/// word cells get enlarged colliders.
	/// </summary>
	public void ColliderOnOff( bool onoff)
	{
		boxx = gameObject.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider b in boxx)
		{
			b.enabled = onoff;
		}
		for(int i =0 ; i < gridsize;i++)
		{
			for(int j = 0; j < gridsize;j++)
			{
				if(Arrayof[j,i].tag != "UnBlock")
				{
					Arrayof[j,i].GetComponent<Renderer>().enabled = true;
					Arrayof[j,i].GetComponent<Renderer>().material.SetTexture("_MainTex",Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/Grey") as Texture);
					Arrayof[j,i].GetComponent<BoxCollider>().enabled = false;
				}
				else if(gridsize == 10)
				{
					Arrayof[j,i].GetComponent<BoxCollider>().size = 
						new Vector3(1.35f,1.35f,1f);
				}
			}
		} 
	}
	// this function set the intial pattern of the words which is given.
	public void crosswords()
	{
	    // First pass: every cell covered by a word is tagged UnBlock and named by concatenating
	    // its row and column, so row 3, column 7 becomes "37". Tutorial looks cells up by this
	    // name; the names stay unambiguous because indices run 0–9. Down words step through rows
	    // from their start, and Across words step through columns.
	    for(int q = 0 ; q < words.Length ; q++)
		{
		if(words[q].horizontal == false)
		{
		  for(int j=words[q].startposrow; j<=words[q].startposrow+words[q].answer.Length-1 ;j++)
		  {
		    fontlength =  words[q].answer.Length;
			singlefont =  words[q].answer.Substring (j- words[q].startposrow, 1);
		    Arrayof[j,words[q].startposcoloumn].tag = "UnBlock";
			Arrayof[j,words[q].startposcoloumn].name =j.ToString() +words[q].startposcoloumn.ToString();
			Arrayof[j,words[q].startposcoloumn].GetComponent<Renderer>().enabled = true;
		    }
		}
		if(words[q].horizontal == true)
		{
			for(int j=words[q].startposcoloumn; j<=words[q].startposcoloumn+words[q].answer.Length-1 ;j++)
		  	{
			 fontlength =  words[q].answer.Length;
			 singlefont =  words[q].answer.Substring (j- words[q].startposcoloumn, 1);
		     Arrayof[words[q].startposrow,j].tag = "UnBlock";
			 Arrayof[words[q].startposrow,j].name = words[q].startposrow.ToString() + j.ToString();
			 Arrayof[words[q].startposrow,j].GetComponent<Renderer>().enabled = true;
	        }
	    }
		
		}
		// Second pass: every cell not covered by a word turns grey, loses its collider and is
		// scaled slightly below the tile step (1.31 against 1.35, 1.04 against 1.08).
		for(int i =0 ; i <= gridsize - 1 ;i++)
		{
			for(int j = 0; j <= gridsize - 1;j++)
			{
				if(Arrayof[j,i].tag != "UnBlock")
				{
					Arrayof[j,i].GetComponent<Renderer>().enabled = true;
					Arrayof[j,i].GetComponent<Renderer>().material.SetTexture("_MainTex",Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/Grey") as Texture);
					Arrayof[j,i].GetComponent<BoxCollider>().enabled = false;
					if(gridsize == 8)
			            Arrayof[j,i].transform.localScale = new Vector3(1.31f,1.31f,1f);
					else
			            Arrayof[j,i].transform.localScale = new Vector3(1.04f,1.04f,1f);
				}
				else if(gridsize == 10)
				{
					Arrayof[j,i].GetComponent<BoxCollider>().size = 
						new Vector3(1.35f,1.35f,1f);
				}
			}
		}
		// Third pass restores saved progress. A GridTexture entry other than "UiTexTile" names the
		// letter texture to load, and an IsGreenGrid of "0" restores the Across color while any
		// other non-"_" value restores the Down color, matching how crosscheck encodes them.
		for(int i =0 ; i < gridsize ;i++)
		{
			for(int j = 0; j <  gridsize ;j++)
			{
		    	if(DetectionAndSwipe.currentPuzzle.GridTexture[i][j] != "UiTexTile")
				{
					Arrayof[i,j].GetComponent<Renderer>().material.SetTexture("_SecondTex",
						Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet_GREY/" + 
						DetectionAndSwipe.currentPuzzle.GridTexture[i][j])as Texture);
					if(DetectionAndSwipe.currentPuzzle.IsGreenGrid[i][j] != "_")
					{
						if(DetectionAndSwipe.currentPuzzle.IsGreenGrid[i][j] == "0")
							Arrayof[i,j].GetComponent<Renderer>().material.color = new Color(0f,0.7843f,0.745f,1f);
						else
							Arrayof[i,j].GetComponent<Renderer>().material.color = new Color(1f,0.676f,0f,1f);
						
					}
				}
			}
		} 
	}
	
	// use to revealing the tiles and setting of the game.
	public IEnumerator crosscheck(string solvedAnswer)
	{
		// The zero-second wait still defers the rest of the body past the current frame.
		yield return new WaitForSeconds(0f);	
		if(!Revealed.Contains(solvedAnswer))
			Revealed.Add(solvedAnswer);
		if(!DetectionAndSwipe.currentPuzzle.RevealedAnswers.Contains(solvedAnswer))
			DetectionAndSwipe.currentPuzzle.RevealedAnswers.Add(solvedAnswer);
		int prefixCount = 0;
		string horWord = string.Empty;
		string verWord = string.Empty;
		string tempNumber = string.Empty;
		for(int q = 0 ; q < words.Length ; q++)
		{
			// Stored answers are upper-cased before comparison, so solvedAnswer has to arrive in
			// upper case to match.
			if(words[q].answer.ToUpper() == solvedAnswer)
			{
				if(words[q].horizontal == false)
				{
					for(int j=words[q].startposrow; j <= words[q].startposrow+words[q].answer.Length - 1 ;j++)
					{
						 fontlength =  words[q].answer.Length;
					    singlefont =  words[q].answer.Substring (j- words[q].startposrow, 1);
						// Each cell of a Down word gets the white gradient base, its letter
						// texture and the Down color, and its letter is recorded in SwipeRevealed.
						Arrayof[j,words[q].startposcoloumn].tag = "UnBlock";
						Arrayof[j,words[q].startposcoloumn].GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/White_Gradient") as Texture);
						Arrayof[j,words[q].startposcoloumn].GetComponent<Renderer>().material.SetTexture("_SecondTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet_GREY/" + singlefont) as Texture);
						Arrayof[j,words[q].startposcoloumn].GetComponent<Renderer>().material.color = new Color(1f,0.676f,0f,1f);
						SwipeRevealed[j][words[q].startposcoloumn] = singlefont.ToUpper();
						// The prefix comes from the first numbered cell along the word, normally
						// its start: a word starting on a cell numbered 4 gets "4.", giving
						// "4.WORD".
						if(verC > 0){
							if(textValue[j,words[q].startposcoloumn]>0 && prefixCount == 0)
							{
								tempNumber =  textValue[j,words[q].startposcoloumn].ToString() +".";
								prefixCount ++;
							}
							verWord = words[q].answer;
						}
					}
				}
				if(words[q].horizontal == true)
				{
					for(int j=words[q].startposcoloumn; j <= words[q].startposcoloumn+words[q].answer.Length - 1 ;j++)
					{
						 fontlength =  words[q].answer.Length;
					     singlefont =  words[q].answer.Substring (j- words[q].startposcoloumn, 1);
						Arrayof[words[q].startposrow,j].tag = "UnBlock";
						Arrayof[words[q].startposrow,j].GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/White_Gradient") as Texture);
						Arrayof[words[q].startposrow,j].GetComponent<Renderer>().material.SetTexture("_SecondTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet_GREY/" + singlefont) as Texture);
						Arrayof[words[q].startposrow,j].GetComponent<Renderer>().material.color = new Color(0f,0.7843f,0.745f,1f);
						SwipeRevealed[words[q].startposrow][j] = singlefont.ToUpper();
						if(horC > 0){
							if(textValue[words[q].startposrow,j]>0 && prefixCount == 0)
							{
								tempNumber =  textValue[words[q].startposrow,j].ToString() +".";
								prefixCount ++;
							}
							horWord = words[q].answer;
						}
					}
				}
			}
		}
		// The new clue fills slot Down{verNo}; then slots 1..verNo-1 are read back, sorted and
		// written out again. For example, with "5.X" already in Down1, adding "2.Y" to Down2
		// leaves verNo at 3 and sorts the two so that "2.Y" comes first.
		if(!string.IsNullOrEmpty(verWord)){
			GameObject.Find("Down"+verNo).GetComponent<TextMesh>().text = tempNumber+verWord;
		   verNo++;
		// Selection sort on the clue number before the dot, padded so that "2.Z" sorts before
		// "12.X".
		string[] tempDownWordList = new string[verNo - 1];
		for(int i = 0 ; i < verNo - 1; i++)
		{
			tempDownWordList[i] = GameObject.Find("Down"+(i+1)).GetComponent<TextMesh>().text;
		}
		// The outer index stops one short of the last filled slot and the inner index reaches it,
		// so only the filled slots are compared; a single clue (verNo 2) skips sorting.
		for(int i = 0 ; i < verNo - 2;i++)
		{
			for(int j = i+1 ; j < verNo - 1;j++)
			{
				if(string.CompareOrdinal(tempDownWordList[j].Split('.')[0].PadLeft(3), tempDownWordList[i].Split('.')[0].PadLeft(3)) < 0)
				{
					string st = tempDownWordList[i];
					tempDownWordList[i] = tempDownWordList[j];
					tempDownWordList[j] = st;
				}
			}
		}
		for(int i = 0 ; i < verNo - 1;i++)
		{
			GameObject.Find("Down"+(i+1)).GetComponent<TextMesh>().text = tempDownWordList[i];
		}
		}
		// Across clues follow the same fill, read-back and sort steps in the Across slots.
		if(!string.IsNullOrEmpty(horWord)){
		GameObject.Find("Across"+horNo).GetComponent<TextMesh>().text = tempNumber+horWord;
		horNo++;
		string[] tempAcrossWordList = new string[horNo - 1];
		for(int i = 0 ; i < horNo - 1; i++)
		{
			tempAcrossWordList[i] = GameObject.Find("Across"+(i+1)).GetComponent<TextMesh>().text;
		}
		for(int i = 0 ; i < horNo - 2;i++)
		{
			for(int j = i+1 ; j < horNo - 1;j++)
			{
				if(string.CompareOrdinal(tempAcrossWordList[j].Split('.')[0].PadLeft(3), tempAcrossWordList[i].Split('.')[0].PadLeft(3)) < 0)
				{
					string st = tempAcrossWordList[i];
					tempAcrossWordList[i] = tempAcrossWordList[j];
					tempAcrossWordList[j] = st;
				}
			}
		}
		for(int i = 0 ; i < horNo - 1;i++)
		{
			GameObject.Find("Across"+(i+1)).GetComponent<TextMesh>().text = tempAcrossWordList[i];
		}
		}
		// Every cell's state is saved for restoring by crosswords. _SecondTex's name goes into
		// GridTexture, and color is encoded from the blue channel: the Across color (b ≈ 0.745) is
		// stored as "0", the Down color (b = 0) as "1", and b of 1 or more as "_".
		for(int i =0 ; i <gridsize ;i++)
		{
			for(int j = 0; j < gridsize;j++)
			{
				if(Arrayof[i,j].GetComponent<Renderer>().material.GetTexture("_SecondTex") != null)
					DetectionAndSwipe.currentPuzzle.GridTexture[i][j] = Arrayof[i,j].GetComponent<Renderer>().material.GetTexture("_SecondTex").name;
				if(Arrayof[i,j].GetComponent<Renderer>().material.color.b < 1){
					if(Arrayof[i,j].GetComponent<Renderer>().material.color.b > 0){
						DetectionAndSwipe.currentPuzzle.IsGreenGrid[i][j] = "0";
					}
					else if(Arrayof[i,j].GetComponent<Renderer>().material.color.b == 0){
						DetectionAndSwipe.currentPuzzle.IsGreenGrid[i][j] = "1";
					}
				} else {
					DetectionAndSwipe.currentPuzzle.IsGreenGrid[i][j] = "_";
				}
				
			}
		} 
		// The seven visible slots are copied back, with "_" for an empty slot as Start expects.
		for(int i =0 ; i <7 ;i++)
		{
			TextMesh h = GameObject.Find("Across"+(i+1).ToString()).GetComponent<TextMesh>();
			TextMesh v = GameObject.Find("Down"+(i+1).ToString()).GetComponent<TextMesh>();
			if(h.text.Length > 0)
			{
				DetectionAndSwipe.currentPuzzle.horizontalAnswer[i] = h.text;
			}
			else
			{
				DetectionAndSwipe.currentPuzzle.horizontalAnswer[i] = "_";
			}
			if(v.text.Length > 0)
			{
				DetectionAndSwipe.currentPuzzle.VerticallAnswer[i] = v.text;
			}
			else
			{
				DetectionAndSwipe.currentPuzzle.VerticallAnswer[i] = "_";
			}
		}
		DetectionAndSwipe.currentPuzzle.horZIndex = horNo;
		 DetectionAndSwipe.currentPuzzle.verIndex = verNo;
		// SwipedList now refers to the same list object as SwipeRevealed, so later letter writes
		// reach the saved puzzle until SwipeRevealed is replaced.
		DetectionAndSwipe.currentPuzzle.SwipedList = SwipeRevealed;
		GS.SavePlayerPrefabs();
	}
	/// <summary>
	/// Copies the puzzle's word list into words; must run before GridForm, crosswords, crosscheck,
	/// SwipeChk or Tutorial, which all index words.
	/// </summary>
	public void FillDataInGrid()
	{
		// words keeps WordList's order, so words[k] describes the k-th ImageData.
		words = new listobjects[DetectionAndSwipe.currentPuzzle.WordList.Count];
		int index = 0;
		foreach(ImageData imgd in DetectionAndSwipe.currentPuzzle.WordList)
		{
			words[index].answer = imgd.Answer;
			words[index].startposrow = imgd.Row;
			words[index].startposcoloumn = imgd.Column;
			words[index].horizontal =  imgd.IsHorizontal;
			words[index].vertical = !imgd.IsHorizontal;
			index++;
		}
	}
	/// <summary>
	/// Resets all saved and per-word progress for the current puzzle, clearing each word's helper
	/// fields and their GS counterparts. It rebuilds the saved grids with the "_"/"UiTexTile"
	/// defaults that Start and crosswords treat as empty and blanks the clue labels. It then
	/// advances CurrentPackLevel and saves, so the level counter already names the next level by
	/// the time NextPuzzle runs.
	/// </summary>
	public void SettingForNextPuzzle()
	{
		SwipeRevealed = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		for (int i = 0; i <gridsize; i++) {
				SwipeRevealed.Add(new System.Collections.Generic.List<string>());
				for (int j = 0; j <  gridsize; j++) {
					SwipeRevealed[i].Add( "_");
				}
		}
		for(int i = 0 ; i < DetectionAndSwipe.currentPuzzle.WordList.Count;i++)
		{
			DetectionAndSwipe.currentPuzzle.WordList[i].StoredTilesForAnswer = string.Empty;
			
			DetectionAndSwipe.currentPuzzle.WordList[i].StoredTileForUnanswerdLevel = string.Empty;
			DetectionAndSwipe.currentPuzzle.WordList[i].TempName = null;
			DetectionAndSwipe.currentPuzzle.WordList[i].Selected = null ;
			DetectionAndSwipe.currentPuzzle.WordList[i].TextureName = null ;
			DetectionAndSwipe.currentPuzzle.WordList[i].TextPos =  0;
			DetectionAndSwipe.currentPuzzle.WordList[i].RevealedTile =  null;
			GS.RevealedTile = null;
			DetectionAndSwipe.currentPuzzle.WordList[i].GridSelectedHoverTiles = null;
			GS.GridSelectedHoverTiles = null;
			 DetectionAndSwipe.currentPuzzle.WordList[i].RemovedLatersNoArray =null;
			GS.RemovedLatersNoArray = null;	
			DetectionAndSwipe.currentPuzzle.WordList[i].RemovableLetters =string.Empty;
			GS.RemovableLetters = string.Empty;
			DetectionAndSwipe.currentPuzzle.WordList[i].RevealbleLetters =string.Empty; 
			GS.RevealbleLetters = string.Empty;
			DetectionAndSwipe.currentPuzzle.WordList[i].RevealedLetters = 0;
			GS.RevealedLetters = 0;
			DetectionAndSwipe.currentPuzzle.WordList[i].RemovedLetters = 0;
			GS.RemovedLetters =0;
			DetectionAndSwipe.currentPuzzle.WordList[i].AvailRevelLetter = string.Empty;
			GS.AvailRevelLetter = string.Empty;
		}
			GS.PlayerSelection.tempPackLevel[GS.packNum] = 0;
			DetectionAndSwipe.currentPuzzle.horZIndex = 1;
			DetectionAndSwipe.currentPuzzle.verIndex = 1;
		DetectionAndSwipe.currentPuzzle.RevealedAnswers.Clear();
		Revealed.Clear();
		// These hold 7 entries on the 8×8 grid and 9 on the 10×10 grid; Start and crosscheck use
		// only the first seven.
		DetectionAndSwipe.currentPuzzle.horizontalAnswer = new string[gridsize  - 1];
		DetectionAndSwipe.currentPuzzle.VerticallAnswer = new string[gridsize - 1];
		DetectionAndSwipe.currentPuzzle.PuzzleAnswer = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		DetectionAndSwipe.currentPuzzle.GridTexture = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		DetectionAndSwipe.currentPuzzle.IsGreenGrid = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		DetectionAndSwipe.currentPuzzle.SwipedList = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
			for (int i = 0; i <  gridsize; i++) {
				DetectionAndSwipe.currentPuzzle.PuzzleAnswer.Add(new System.Collections.Generic.List<string>());
				DetectionAndSwipe.currentPuzzle.GridTexture.Add(new System.Collections.Generic.List<string>());
				DetectionAndSwipe.currentPuzzle.IsGreenGrid.Add(new System.Collections.Generic.List<string>());
				DetectionAndSwipe.currentPuzzle.SwipedList.Add(new System.Collections.Generic.List<string>());
				for (int j = 0; j <  gridsize; j++) {
					DetectionAndSwipe.currentPuzzle.PuzzleAnswer[i].Add( "_");
					DetectionAndSwipe.currentPuzzle.GridTexture[i].Add("UiTexTile");
					DetectionAndSwipe.currentPuzzle.IsGreenGrid[i].Add("_");
					DetectionAndSwipe.currentPuzzle.SwipedList[i].Add("_");
			}
		}
		
		DetectionAndSwipe.currentWordIndex[GS.packNum] = 0;
		// Labels text1 through text11 are blanked and detached from the grid.
		for(int i = 1 ; i < 12 ; i++)
		{
			GameObject.Find("text"+i.ToString()).GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("text"+i.ToString()).transform.parent = null;
		}
		for(int i = 0 ; i < gridsize;i++)
		{
			for(int j = 0 ; j < gridsize;j++)
			{
				textValue[i,j] = 0;
			}
		}
		horNo = 1;
		verNo = 1;
		swiper.GetComponent<GameLogic>().TileInfo();
	GS.RemovedLetters = 0;
	GS.RevealedLetters = 0;
		GS.PlayerSelection.CurrentPackLevel[GS.packNum] ++;
		GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = null;
	GS.PlayerSelection.isRevealPackCrossWord[GS.packNum] = false;
		GS.SavePlayerPrefabs();
		iTween.MoveTo(Grid,iTween.Hash("Time",0.5f,"x",0,"y",0));
		StartCoroutine(WaitForLevelComplete());
	}
	/// <summary>
	/// After a 2 s pause, switches to the LevelComplete layer unless the ads layer is showing.
	/// </summary>
	IEnumerator WaitForLevelComplete()
	{
			yield return new WaitForSeconds(2f);
			if(IxlaVel.Gaming.Engine.GameEngine.CurrentLayer != "Ads")	
					IxlaVel.Gaming.Engine.GameEngine.CurrentLayer = "LevelComplete";
	}
	/// <summary>
	/// Invoked through the "NextPuzzle" notification registered in Awake. It destroys the current
	/// tiles, blanks the clue slots and starts the new puzzle, then resets list indices, the
	/// completion latch and helper flags. Finally it checks for pack completion and may prompt for
	/// a rating.
	/// </summary>
	public void NextPuzzle()
	{
			MenuActionsBase.currentLevelText = GS.PlayerSelection.CurrentPackLevel[GS.packNum].ToString();
			// Tutorial returns at once when both help flags are set, so it effectively runs only
			// while exactly one of them is set.
			if(GS.PlayerSelection.IsFirstWordHelp || GS.PlayerSelection.IsSecondWordHelp)
				StartCoroutine(Tutorial());
			SwipeRevealed = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
			for (int i = 0; i < gridsize; i++) {
				SwipeRevealed.Add(new System.Collections.Generic.List<string>());
				for (int j = 0; j < gridsize; j++) {
					SwipeRevealed[i].Add( "_");
				}
		  }
			GameObject.Find("GridWindow").transform.localScale = new Vector3(1f,1f,1f);
			// Every tile is destroyed here, so Arrayof must be rebuilt by GridForm before
			// crosswords or crosscheck touch it again.
			for(int i =0 ; i <= gridsize-1;i++)
		   {
			  for(int j = 0; j <= gridsize-1;j++)
				   Destroy(Arrayof[j,i].gameObject);
		   }
			for(int i = 0 ; i <7;i++)
			{
				GameObject.Find("Across"+(i+1).ToString()).GetComponent<TextMesh>().text = string.Empty;
				GameObject.Find("Down"+(i+1).ToString()).GetComponent<TextMesh>().text = string.Empty;
			}
			for(int i = 1 ; i < words.Length;i++)
			{GameObject.Find("text"+i.ToString()).transform.eulerAngles = new Vector3(0,180,0);}
			NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this,"LevelCompelteContinue"));
			GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = null;
			swiper.GetComponent<DetectionAndSwipe>().StartNewPuzzle();
			verNo=1;
			horNo=1;
			StartCoroutine(GameObject.Find("SwipeObj").GetComponent<DetectionAndSwipe>().GridScrollUp());
			IxlaVel.Gaming.Engine.GameEngine.CurrentLayer = "Base";
			GS.PlayerSelection.tempPackLevel[GS.packNum] = 0;
			isPuzzleComplete = false;
			DetectionAndSwipe.isHelperActive = false;
			DetectionAndSwipe.isGridActive = true;
			swiper.GetComponent<GameLogic>().TileInfo();
			GS.SavePlayerPrefabs();
				 // The level was already advanced by SettingForNextPuzzle, so this catches
				 // finishing the pack's last level.
				 if(GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum])
			{
    		GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
    		GS.SavePlayerPrefabs();
				NotificationCentre.PostNotification(new IxlaVel.Gaming.Engine.Notification(this, "PopupIn", new ButtonEventArgs(this, "Game-Completed", this.gameObject)));
    		return;
    	}
	if(!GS.PlayerSelection.IsAleradyRated)
	{
		// The rating prompt appears when CurrentPackLevel - 1 is a multiple of 5, for example on
		// levels 6, 11 and 16, until the player has rated.
		if(((GS.PlayerSelection.CurrentPackLevel[GS.packNum] - 1)%5 == 0))
		{
			GS.IsInReview = true;
			EtceteraAndroid.askForReviewNow("Do you like this game?","Please rate us on app store as you like and get 100 coins free");
		}
	}
	}
	/// <summary>
	/// Sets the direction label such as "3 Across" or "3 Down" only when the cell carries a clue
	/// number; on other cells the previous label stays.
	/// </summary>
	public void DownAndAcross(int row , int col, bool isHor)
	{
		if(isHor)
		{
			if(textValue[row,col] > 0)
			{
				DetectionAndSwipe.downAndAcrossString = textValue[row,col] + " Across";
			}
		}
		else
		{
			if(textValue[row,col] > 0)
			{
				DetectionAndSwipe.downAndAcrossString = textValue[row,col].ToString() + " Down";
			}
		}
	}
	/// <summary>
	/// Returns false when the swipe lies along a word. That holds when the swipe starts on a word's
	/// first cell, or on its last cell in the reverse direction, its Direction matches the word
	/// (true means Across), and its end index falls inside the word's span. For example, an Across
	/// word at row 2, columns 3–6 gives false for a swipe from (2,3) ending at column 5, and also
	/// for one from (2,6) ending at column 3. Otherwise it returns true.
	/// </summary>
	public bool SwipeChk(int StrtRInd,int StrtCInd,int LstRind,int LstCInd)
	{
		for(int k = 0 ; k < words.Length ; k++)
		    {
				if(StrtRInd == words[k].startposrow && StrtCInd == words[k].startposcoloumn)
				{
					if(words[k].horizontal && swiper.GetComponent<DetectionAndSwipe>().Direction || 
						!words[k].horizontal && !swiper.GetComponent<DetectionAndSwipe>().Direction)
					{
						if(words[k].horizontal){
							for( int j=StrtCInd; j < words[k].startposcoloumn + words[k].answer.Length; j++)
							{
								if(LstCInd == j)
								return false;
							}
						}
						else
						{
							for( int j=StrtRInd; j < words[k].startposrow + words[k].answer.Length; j++)
							{
								if(LstRind== j)
								return false;
							}
						}
					}
				}
				else if(StrtRInd == words[k].startposrow && StrtCInd == words[k].startposcoloumn + words[k].answer.Length - 1 && words[k].horizontal && swiper.GetComponent<DetectionAndSwipe>().Direction ||
					StrtCInd == words[k].startposcoloumn && StrtRInd == words[k].startposrow + words[k].answer.Length - 1 && !words[k].horizontal && !swiper.GetComponent<DetectionAndSwipe>().Direction)
				{
						if(words[k].horizontal){
							for( int j=words[k].startposcoloumn; j < words[k].startposcoloumn + words[k].answer.Length; j++)
							{
								if(LstCInd == j)
								return false;
							}
						}
						else
						{
							for( int j=words[k].startposrow ; j < words[k].startposrow + words[k].answer.Length; j++)
							{
								if(LstRind== j)
								return false;
							}
						}
				}
			}
		return true;
	}
	
	/// <summary>
	/// Picks the first word whose direction has not yet been demonstrated, publishes it through
	/// rowNo, colNo, directonOf and swipedTutorial, and starts the hand animation from its first to
	/// its last cell. Cells are found by the names crosswords gives them, so crosswords has to run
	/// first. Pack 0's Across demonstration always uses words[6], which needs at least seven words.
	/// </summary>
	public IEnumerator Tutorial()
	{
		if(GS.PlayerSelection.IsFirstWordHelp && GS.PlayerSelection.IsSecondWordHelp)
			yield break;
		for(int k = 0 ; k < words.Length ; k++)
		{
			
			Transform startCell = GameObject.Find(words[k].startposrow.ToString() + words[k].startposcoloumn.ToString()).transform;
			// Hand positions are offset by -0.5 in x and y from the cell centre; the start is
			// placed at z = 3.
			Vector3 startPos = new Vector3(startCell.transform.position.x - .5f,startCell.transform.position.y - .5f,3);
			if(words[k].horizontal == true)
			{
				if(!hoCo){
					if(GS.packNum==0)
					{
						k = 6;
						startCell = GameObject.Find(words[k].startposrow.ToString()
					+ words[k].startposcoloumn.ToString()).transform;
						startPos = new Vector3(startCell.transform.position.x - 0.5f, 
						startCell.transform.position.y - 0.5f, 3);
					}	
				int endColumn = words[k].startposcoloumn + words[k].answer.Length - 1;
				Transform endCell = GameObject.Find(words[k].startposrow.ToString() + endColumn.ToString()).transform;
				Vector3 endPos = new Vector3(endCell.transform.position.x - .5f,endCell.transform.position.y - .5f,endCell.transform.position.z);
				rowNo = words[k].startposrow;
				colNo = words[k].startposcoloumn;
				directonOf = words[k].horizontal;
				swipedTutorial = words[k].answer;
				StartCoroutine(HandAnimaiton(startPos,endPos));
				break;
				}
			}
			else if(words[k].vertical == true)
			{
				if(!veCo){
				int endRow = words[k].startposrow + words[k].answer.Length - 1;
				Transform endCell = GameObject.Find(endRow + words[k].startposcoloumn.ToString()).transform;
				Vector3 endPos = new Vector3(endCell.transform.position.x - .5f,endCell.transform.position.y - .5f,
					endCell.transform.position.z);
				rowNo = words[k].startposrow;
				colNo = words[k].startposcoloumn;
				directonOf = words[k].horizontal;
				swipedTutorial = words[k].answer;
				StartCoroutine(HandAnimaiton(startPos,endPos));
				break;
				}
			}
			// Once both directions have been demonstrated, the tutorial ends: the hand hides, help
			// is marked shown, and the state is saved.
			if(hoCo && veCo) 
			{
				Hand.SetActiveRecursively(false);
				DetectionAndSwipe.showHand = false;
				DetectionAndSwipe.checkT = true;
				IxlaVel.Gaming.Engine.GameEngine.CurrentLayer = "Base";
				GS.PlayerSelection.IsShowHelp = true;
				swiper.GetComponent<GameLogic>().TileInfo();
				GS.SavePlayerPrefabs();
				break;
			}
			
		}
		// The tutorial text slides in only while help has not yet been marked shown.
		if(!GS.PlayerSelection.IsShowHelp)
		iTween.MoveTo(tutText, iTween.Hash("x",.025f,"isLocal",true, "time", 1f));
		
	}
	public void textBack()
	{
		iTween.MoveTo(tutText, iTween.Hash("x",-18f,"isLocal",true, "time", 1f));
	}
	/// <summary>
	/// Shows the tutorial text for 3 s, then slides it back off to x = -18.
	/// </summary>
	public IEnumerator TutorialStart()
	{
		iTween.MoveTo(tutText, iTween.Hash("x",.025f,"isLocal",true, "time", 1f));
		yield return new WaitForSeconds(3f);
		textBack();
	}
	
	/// <summary>
	/// Loops a swipe demonstration: grow the hand at the start, move it to the end over 0.8 s,
	/// shrink it and jump back, until both help flags are set. Each wait runs slightly longer than
	/// its tween (0.52 s against 0.5 s, 0.85 s against 0.8 s) so one tween finishes before the next
	/// starts, giving about 1.89 s per cycle.
	/// </summary>
	public IEnumerator HandAnimaiton(Vector3 startPos,Vector3 endPos)  
	{
		Hand.transform.position = startPos;
		
		Hand.transform.localScale = new Vector3(0,0,0);
		
		yield return new WaitForSeconds(0.52f);
		
		Hand.GetComponentInChildren<Renderer>().enabled = true;

		iTween.ScaleTo(Hand,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",.5f));
		
		yield return new WaitForSeconds(0.52f);
		
		while(true){
		iTween.ScaleTo(Hand,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",.5f));
		yield return new WaitForSeconds(0.52f);
		iTween.MoveTo(Hand,iTween.Hash("position",endPos,"time",.8f));
		yield return new WaitForSeconds(0.85f);
		iTween.ScaleTo(Hand,iTween.Hash("scale",new Vector3(0,0,0),"time",.5f));
		yield return new WaitForSeconds(0.52f);
		Hand.transform.position = startPos;
			
		if(GS.PlayerSelection.IsFirstWordHelp && GS.PlayerSelection.IsSecondWordHelp)
				yield break;
		
		}
	}
	
	
}
