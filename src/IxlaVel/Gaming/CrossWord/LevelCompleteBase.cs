/*
 * Runs the level-complete popup. Start records Center's scene scale, shrinks Center to zero and
 * writes the stored high score into three text meshes. A "Level-Completed" PopupIn picks a random
 * win word and shows the header, coins and continue button. It also grows Center back, sets the
 * layer to LevelComplete and may show ads. It then adds 10 to the high score, submits it and
 * saves. PopupOut resets the answer blocks, hides those parts and zeroes Center again.
 * LevelCompelteContinue either slides the menu back or posts "Game-Completed" once the pack is
 * past its last level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Miscellaneous;

namespace IxlaVel.Gaming.CrossWord
{
	public class LevelCompleteBase : MonoBehaviour
	{
		#region Variables
		public GameObject GridWindow;
		public static string WinTextWord;
		public GameObject TextMeshes;
		public GameObject Menu;
		public GameObject BottomGoDown1;
		public TextMesh WinText;
		
		public Texture EmptyTexture;
		public Texture BlankBorderTexture;
		
		public GameObject Header;
		public GameObject Center;
		
		public GameObject CoinObject;
		public GameObject ContinueButton;
		public GameObject RewardCoins;
		public GameObject AnswerTexture;
		public GameObject QuestionTexture;
		
		/// <summary>
		/// Center's scale as placed in the scene, captured in Start before it is zeroed; PopupIn
		/// scales back to it, and before Start has run it is the zero vector.
		/// </summary>
		private Vector3 trLevelComplete;
		#endregion Variables

		public TextMesh TMScore;
		public TextMesh TMScore1;
		public TextMesh TMScore2;


		#region Unity Implementation
		// Use this for initialization
		void Awake () {

			// Registered in Awake so these observers exist before any Start in the scene runs.
			NotificationCentre.AddObserver(this,"LevelCompelteContinue");
			NotificationCentre.AddObserver(this,"PopupIn");
			NotificationCentre.AddObserver(this,"PopupOut");
			
		}
		void Start () {

			trLevelComplete = Center.transform.localScale;
			Center.transform.localScale = new Vector3(0f,0f,1f);

			TMScore2.text = GS.PlayerSelection.HighScore.ToString ();
			TMScore1.text = GS.PlayerSelection.HighScore.ToString ();
			TMScore.text = GS.PlayerSelection.HighScore.ToString ();

			// The score mesh stays hidden until a level-complete popup shows it, and PopupOut
			// hides it again.
			TMScore.gameObject.SetActive (false);
		}
		#endregion
		
		#region Custom Methods
		public void LevelCompelteContinue()
		{
			Debug.Log ("LevelCompelteContinue()");
			// A current level of 5 of 5 still takes this branch; only a value past the total, such
			// as 6 of 5, goes to the game-completed popup.
			if(GS.PlayerSelection.CurrentPackLevel [GS.packNum] <= GS.PlayerSelection.TotalPackLevels[GS.packNum])
			{
				gameObject.SetActiveRecursively(false);
				
				iTween.MoveTo(Menu, iTween.Hash("Time", 0.5f, "y",9.5f));
				iTween.MoveTo(TextMeshes, iTween.Hash("Time", 0.6f, "y",-7));
				iTween.MoveTo(GameObject.Find("TopLine"), iTween.Hash("Time", 0.5f, "y",8.2f));
			}
			else
			{
				iTween.MoveTo(GameObject.Find("LevelCompelete"), iTween.Hash("Time", 0.6f, "y",20f));
				
				
				
				NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this,"Game-Completed",this.gameObject)));
			}
			
		}
		
		
		IEnumerator PopupIn(ButtonEventArgs args)
		{
			Debug.Log ("PopUpIn() -- LevelComplete");
			// args.Data names the popup; only "Level-Completed" does anything here.
			string popupName = args.Data;
			
			switch(popupName)
			{
			case "Level-Completed":

				


				
				// The int overload of Random.Range excludes its upper bound, so the index runs
				// from 0 to Count-1; WinWords needs at least one entry.
				WinTextWord  = GS.WinWords[UnityEngine.Random.Range(0,GS.WinWords.Count)];
				Header.SetActiveRecursively(true);

			
				WinText.text = WinTextWord.ToUpper()+"...!";
				
				AnswerTexture.SetActiveRecursively(true);
				
				// Grows Center from its zero scale to the recorded one over one second.
				iTween.ScaleTo(Center, iTween.Hash("x",trLevelComplete.x,"y",trLevelComplete.y, "time", 1f));
				
				GameEngine.CurrentLayer = "LevelComplete";
				Debug.Log("GameEngine.CurrentLayer = \"LevelComplete\" from PopupIn LevelComplete");
				RewardCoins.SetActiveRecursively(true);
				
				CoinObject.SetActiveRecursively(true);
				ContinueButton.SetActiveRecursively(true);
				yield return new WaitForSeconds(0.3f);

				// The layer is set again after the 0.3 s wait, so it holds even if something
				// changed it during the wait.
				GameEngine.CurrentLayer = "LevelComplete";
				Debug.Log("GameEngine.CurrentLayer = \"LevelComplete\" from PopupIn LevelComplete after Wait");

				if(GS.PlayerSelection.IsShowAds)
				{
					GoogleMobileAdsScript.Me.ShowInterstitial("ca-app-pub-0000000000000000/0000000000");
					WHandlerImpl impl = new WHandlerImpl();
					WPresage.AdToServe("interstitial", impl);
				}

				TMScore.gameObject.SetActive(true);
				
				// Each completed level adds 10, so 120 becomes 130; the new value is submitted,
				// shown in all three meshes and saved.
				GS.PlayerSelection.HighScore+= 10;

				Prime31.PlayGameServices.submitScore(GS.LeaderBoardIdGP,GS.PlayerSelection.HighScore,string.Empty);
				
				TMScore.text = GS.PlayerSelection.HighScore.ToString ();
				
				
				TMScore2.text = GS.PlayerSelection.HighScore.ToString ();
				TMScore1.text = GS.PlayerSelection.HighScore.ToString ();
				TMScore.text = GS.PlayerSelection.HighScore.ToString ();
				
				GS.SavePlayerPrefabs();
				break;
			case "Game-Completed":
				break;
			default:
				break;
			}
		}
		void PopupOut(ButtonEventArgs args)
		{
			Debug.Log ("PopUpOut() -- Levelcomplete");
			string popupName = args.Data;

			switch(popupName)
			{
			case "Level-Completed":
				// The loop runs o from 0 to 12, which gives the names _A01 to _A13 and _AB01 to
				// _AB13 through PadLeft(2,'0'). Every one of these objects must exist, because the
				// Find result is used without a check.
				for (int o = 0; o<13; o = (o+1))
				{
					GameObject answerBlock =  GameObject.Find("ABlocks/_A"+(o+1).ToString().PadLeft(2,'0'));
					GameObject answerBack =  GameObject.Find("ABack/_AB"+(o+1).ToString().PadLeft(2,'0'));
					
					answerBlock.GetComponent<Renderer>().material.SetTexture("_MainTex",EmptyTexture);
					
					answerBlock.transform.localEulerAngles = new Vector3(0,90,0);
					
					answerBack.GetComponent<Renderer>().material.SetTexture("_MainTex",EmptyTexture);
					answerBack.transform.localEulerAngles = new Vector3(0,90,0);
				}
				TMScore.gameObject.SetActive(false);
				Header.SetActiveRecursively(false);
				CoinObject.SetActiveRecursively(false);
				ContinueButton.SetActiveRecursively(false);
				RewardCoins.SetActiveRecursively(false);
				AnswerTexture.SetActiveRecursively(false);
				// Zeroing the scale again lets the next PopupIn grow Center from nothing.
				Center.transform.localScale = new Vector3(0f,0f,1f);
				GameEngine.CurrentLayer = "Base";	
				// A puzzle flagged complete puts the layer back to LevelComplete instead of
				// leaving it at Base.
				if( GridFormer.isPuzzleComplete && GameEngine.CurrentLayer != "Ads")
				{
					Debug.Log("GameEngine.CurrentLayer = \"LevelComplete\" from Popupout LevelComplete");
					GameEngine.CurrentLayer = "LevelComplete";
					
				}
				break;
			}
		}
		#endregion Custom Methods	
		
	}
}
