/*
 * Drives the menu screens: popups, the sound toggle, pack selection, coin and level labels, a
 * daily-capped rewarded video and a downloaded best-seller promotion. Awake subscribes the
 * component to NotificationCentre under names that match its handlers and sets the Base layer.
 * PopupIn and PopupOut slide panels and move GameEngine.CurrentLayer between Base, Settings,
 * Helpers, In-Apps and GameComplete. Player state in GS.PlayerSelection is saved with
 * GS.SavePlayerPrefabs, and the video counter and its 24-hour window live in PlayerPrefs. Start
 * must run before Settings opens, since PopupIn restores the panel scale that Start saves.
 */
using System;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Prime31;
using IxlaVel.Gaming.Engine.IO;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The Game Menu's actions 
/// </summary>
public class MenuActions : IxlaVel.Gaming.CrossWord.MenuActionsBase
{
	
}

namespace IxlaVel.Gaming.CrossWord
{
	/// <summary>
	/// Menu actions.
	/// </summary>
	public class MenuActionsBase : MonoBehaviour
	{
		/// <summary>
		/// The floating menu time.
		/// </summary>
		public static float FloatingMenuTime = 0.5f;
		Hashtable hash;

		public GameObject PGameComplete;
		public GameObject object1;
		public GameObject object2;
		public GameObject PSetting;
		public GameObject PHelpers;
		public GameObject PInApps;
		public GameObject PLevelComplete;
		public TextMesh CoinText;
		public TextMesh CoinText1;
		public TextMesh StarText;
		public TextMesh LevelText;
		public TextMesh LevelText1;
		/// <summary>
		/// Index 0 is shown while sound is on and index 1 while muted.
		/// </summary>
		public Material[] ForSound;
		public Transform TSettings;
		public Transform TGameCompelete;
		public Transform THelpers;
		public Transform TInApps;
		public Transform SoundButton;
		public Transform SoundButtonNew;
		/// <summary>
		/// Screen-space hit area of the sound knob that Update tests touch-ups against; it holds a
		/// real area only while the Settings popup is open.
		/// </summary>
		Rect sound;
		/// <summary>
		/// Authored scale of the settings panel, saved by Start before it collapses the panel to
		/// zero and used by PopupIn as the target size.
		/// </summary>
		Vector3 trSettingsScale;
		/// <summary>
		/// True while the Helpers panel is up; InAppsBase and PopupOut read it to choose between
		/// the Helpers and Base layers.
		/// </summary>
		public static bool isHelper;
		public bool isSharingCall;
		public Camera GUICam;
		public static string currentLevelText;
		/// <summary>
		/// True while the menu scroll lists completed packs, which makes ChangeScene switch the
		/// list back instead of leaving the scene.
		/// </summary>
		public static bool isShownCompletedPacks;
		public GameObject ScrollCamera;
		
		public GameObject btnVideoad_obj;
		public Material videoEnable;
		public Material videoDisable;
		
		/// <summary>
		/// Store page opened by PromotionalBestSeller.
		/// </summary>
		public const string PROMOTIONAL_BANNER = "market://details?id=com.example.promotedgame";
		
		#region Unity Functions
		/// <summary>
		/// Awakes the scene.
		/// </summary>
		void Awake ()
		{
			NotificationCentre.AddObserver(this, "ChangeScene");
			NotificationCentre.AddObserver(this, "ChangePack");
			NotificationCentre.AddObserver(this, "ChangeSound");
			NotificationCentre.AddObserver(this, "ChangeSoundToOn");
			NotificationCentre.AddObserver(this, "PopupIn");
			NotificationCentre.AddObserver(this, "PopupOut");
			NotificationCentre.AddObserver(this, "SendFeedback");
			NotificationCentre.AddObserver(this, "WatchVideoAd");
			NotificationCentre.AddObserver(this, "FreeItem");
			NotificationCentre.AddObserver(this, "CloseFreeItem");
			NotificationCentre.AddObserver(this, "Download");
			NotificationCentre.AddObserver(this, "ShareGame");
			NotificationCentre.AddObserver(this, "PrivacyPolicy");
			NotificationCentre.AddObserver(this, "ShareHighScore");
			NotificationCentre.AddObserver(this, "CheckForUpdates");
			NotificationCentre.AddObserver(this, "BestSeller");
			NotificationCentre.AddObserver(this, "PromotionalBestSeller");
			NotificationCentre.AddObserver(this, "ShowCompletedPacks");
			// Every menu scene starts on the Base input layer.
			GameEngine.CurrentLayer = "Base";
		}
		
		/// <summary>
		/// Use this for initialization
		/// </summary>
		void Start ()
		{ 
			EtceteraAndroid.hideProgressDialog ();
			isShownCompletedPacks = false;
			// Refreshes coin and level labels every 0.5 s from time zero, so GS changes made
			// elsewhere appear without explicit calls.
			InvokeRepeating ("UpdateCoinsNStart", 0.0f, 0.5f);
			if (SoundButton) {
				if (GS.PlayerSelection.IsSFX) {
					// The knob's two positions mark sound on (left) and off (right); Update uses
					// the same positions.
					SoundButton.localPosition = new Vector3 (-0.4437695f, 0, 1);
				} else {
					SoundButton.localPosition = new Vector3 (0.4594723f, 0, 1);
				}
			}
			if (TSettings) {
				// Saved before collapsing so PopupIn can scale the panel back to its authored
				// size.
				trSettingsScale = TSettings.localScale;
				TSettings.localScale = new Vector3 (0, 0, 1);
			}
			
			// Negative width and height give a rect that contains no point, so taps do nothing
			// until PopupIn sets real bounds.
			sound = new Rect (int.MinValue, int.MinValue, int.MinValue, int.MinValue);
			SoundController.IsMute = !GS.PlayerSelection.IsSFX;
			
			if (SoundButtonNew != null) {
				if (SoundController.IsMute) {
					SoundButtonNew.GetComponent<Renderer> ().sharedMaterial = ForSound [1];
				} else {
					SoundButtonNew.GetComponent<Renderer> ().sharedMaterial = ForSound [0];
				}
			}
			
			// Caches the current pack's level for the labels that UpdateCoinsNStart writes.
			currentLevelText = GS.PlayerSelection.CurrentPackLevel [GS.packNum].ToString ();
			if (Application.loadedLevelName == "MainMenu") {
				// A cached best-seller icon is shown at once; CheckForBestSeller then looks for a
				// newer one online.
				if (!string.IsNullOrEmpty (GS.PlayerSelection.BestSellerIconFilePath)) {
					GameObject.Find ("Icon_BestSeller").GetComponent<Renderer> ().material.mainTexture = Image.LoadTextrure (GS.PlayerSelection.BestSellerIconFilePath,
																													"BestSellerIcon.jpg");
				}
				
				StartCoroutine (CheckForBestSeller ());
			} else if (Application.loadedLevelName == "ChangeScene") {
				if(GS.PlayerSelection.IsShowAds)
				{
                GoogleMobileAdsScript.Me.ShowInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
				}
				Debug.Log ("Level Selection load for Ad mob Ad");
			}

			// The callback is assigned before Configure, so a finished video credits the reward
			// through OnVideoFinished.
			AdColony.OnVideoFinished = OnVideoFinished;
			// adcount holds how many rewarded videos were watched in the current 24-hour window.
			if(!PlayerPrefs.HasKey("adcount"))
			{
				//video ad play count
				PlayerPrefs.SetInt("adcount",0);
			}
			
			if(!PlayerPrefs.HasKey("LastGameOver"))
			{
				//Game over date time saved
				PlayerPrefs.SetString("LastGameOver",string.Empty);
				// On first run the window starts now, and the video button starts enabled.
				PlayerPrefs.SetString("LastGameOver",System.DateTime.Now.ToString());
				if(btnVideoad_obj != null)
					btnVideoad_obj.GetComponent<Renderer>().material = videoEnable;
			}

			AdColony.Configure( "1.0", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID" );

			hoursCalculation();


		}

		public void hoursCalculation()
		{
			Debug.Log("Last Game Over: " + PlayerPrefs.GetString("LastGameOver"));
			
			if(PlayerPrefs.GetString("LastGameOver")!=string.Empty)
			{
				// Parsed with DateTime.Parse, which reads the text written by
				// DateTime.Now.ToString; when the stored text is empty, waitingHours keeps its
				// earlier value (0 on the first call).
				lastTimePlayed = System.DateTime.Parse(PlayerPrefs.GetString("LastGameOver"));
				Debug.Log("Last Play Time: " + lastTimePlayed);
				timeDiffrence = CheckDateTime();
				waitingHours = (float)timeDiffrence.TotalHours;
			}
			
			// Rounding decides the reset: 23.6 hours rounds to 24 and opens a new window, while
			// 23.4 rounds to 23 and keeps the current count.
			int roundedWaitingHours = Mathf.RoundToInt(waitingHours);
			Debug.Log("Game Over Hours Difference: " + waitingHours + " : Round Hours: " + roundedWaitingHours);
			
			// A new window restarts the timer from now, clears the count and re-enables the
			// button.
			if(roundedWaitingHours >= 24)
			{
				PlayerPrefs.SetString("LastGameOver",System.DateTime.Now.ToString());
				PlayerPrefs.SetInt("adcount",0);
				if(btnVideoad_obj != null)
					btnVideoad_obj.GetComponent<Renderer>().material = videoEnable;
			}
			else if(roundedWaitingHours < 24 && btnVideoad_obj != null)
			{
				// Three videos per window is the cap; WatchVideoAd and OnVideoFinished check the
				// same value.
				if(PlayerPrefs.GetInt("adcount") == 3)
				{
					btnVideoad_obj.GetComponent<Renderer>().material = videoDisable;
				}
				else
				{
					btnVideoad_obj.GetComponent<Renderer>().material = videoEnable;
				}
			}
		}
		
		System.DateTime lastTimePlayed;
		System.TimeSpan timeDiffrence;
		float waitingHours;
		
		
		System.TimeSpan CheckDateTime()
		{
			return System.DateTime.Now - lastTimePlayed;
		}
		
		private void WatchVideoAd()
		{
			Debug.Log("watchvideo");
			// Checks run in order: connection, then ad availability, then the daily cap, and each
			// failure shows its own alert.
			if(GameEngine.IsInternetConnection())   
			{
				if(AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
				{
					if(PlayerPrefs.GetInt("adcount") == 3)
					{
						EtceteraAndroid.showAlert("Pic Crossword", "You reached the max limit. Please try again tomorrow.", "OK");
					}
					else
					{
						AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
					}
					
				}else
				{
					
					EtceteraAndroid.showAlert("Pic Crossword", "The content is not available at the moment. Try again later.", "OK");
					Debug.Log("No ads right now");
				}
			}
			else
			{
				EtceteraAndroid.showAlert("Pic Crossword", "Please check your internet connection . Try again later.", "OK");
			}
			
		}
		
		public void OnVideoFinished(bool adWasShown)
		{
			// Skipped or failed videos give no reward and do not count toward the cap.
			if(!adWasShown)
				return;
			PlayerPrefs.SetInt("adcount",PlayerPrefs.GetInt("adcount") + 1);
			if(PlayerPrefs.GetInt("adcount") == 3)
			{
				btnVideoad_obj.GetComponent<Renderer>().material = videoDisable;
			}
			
			// Each shown video adds 25 coins, and the labels are refreshed at once instead of on
			// the next 0.5 s tick.
			GS.PlayerSelection.Coins += 25;
			UpdateCoinsNStart();
			Debug.Log("Finish....");
		}
		
		IEnumerator CheckForBestSeller ()
		{
			string url = "http://wordgame.example/PicCrossword/ws/client.php?Key=YOUR_API_KEY&method=get_bestseller_detail_for_android";
			if (GameEngine.IsInternetConnection ()) {
				WWW www = new WWW (url);
				yield return www;
				if (www.error == null) {
					// The reply is parsed by hand: braces are removed, the text is split on ',',
					// and each piece is split on ':'. Only pieces 0 and 1 are kept, so a value
					// containing ':' is cut there. A duplicate key makes Add throw, and a piece
					// without ':' makes the [1] index throw; either ends the coroutine before the
					// save at its end.
					string textdata = www.text.Replace ("{", string.Empty);
					textdata = textdata.Replace ("}", string.Empty);
					
					String[] keyValuePairs;
					keyValuePairs = textdata.Split (',');
					
					Dictionary <string, string> data = new Dictionary<string, string> ();
					foreach (string s in keyValuePairs) {
						data.Add (s.Split (':') [0], s.Split (':') [1]);
					}
					
					if (data.ContainsKey ("linkurl")) {
						if (GS.PlayerSelection.BestSellerUrl.Replace ("http://", string.Empty) == data ["linkurl"] &&
							data.ContainsKey ("iconurl") && GS.PlayerSelection.BestSellerIconUrl.Replace ("http://", string.Empty) == data ["iconurl"]) {
							 yield break;
						}
						
						if (!data ["linkurl"].Contains ("http://")) {
							data ["linkurl"] = "http://" + data ["linkurl"];
						}
						
						GS.PlayerSelection.BestSellerUrl = data ["linkurl"];
						if (data.ContainsKey ("iconurl")) {
							Debug.Log ("yes checking");
							if (!data ["iconurl"].Contains ("http://")) {
								data ["iconurl"] = "http://" + data ["iconurl"];
							}
							
							GS.PlayerSelection.BestSellerIconUrl = data ["iconurl"];
							
							WWW www2 = new WWW (data ["iconurl"]);
							yield return www2;
							if (www2.error == null) {
								// The old icon file is deleted before the new bytes are written
								// under DataPath/BestSeller/, and then the path is stored and the
								// texture swapped.
								if (System.IO.File.Exists (GS.PlayerSelection.BestSellerIconFilePath + "BestSellerIcon.jpg")) {
									System.IO.File.Delete (GS.PlayerSelection.BestSellerIconFilePath + "BestSellerIcon.jpg");
								}
								
								File.WriteFile (File.DataPath () + "BestSeller/", "BestSellerIcon.jpg", www2.bytes);
								GS.PlayerSelection.BestSellerIconFilePath = File.DataPath () + "BestSeller/";
								GameObject.Find ("Icon_BestSeller").GetComponent<Renderer> ().material.mainTexture = Image.LoadTextrure (GS.PlayerSelection.BestSellerIconFilePath,
																														"BestSellerIcon.jpg");
							}
						}
					}
				}
			}
			// Reached on every path except the early yield break, including offline and on request
			// errors.
			GS.SavePlayerPrefabs ();
		}
		
		void CheckForUpdates ()
		{
			// The flag is set before posting, so repeated taps post ReadFromURL only once; while
			// it stays true, ChangeSoundToOn, ChangeScene and PopupIn ignore input.
			if (GS.IsCheckForUpdates)
				return;
			GS.IsCheckForUpdates = true;
			NotificationCentre.PostNotification (this, "ReadFromURL");
		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		void Update ()
		{
			// Fires only when a touch-up lands in the sound rect, which PopupIn fills and PopupOut
			// clears.
			if (sound.Contains (IxlaVelInputBase.TouchUp)) {
				GS.PlayerSelection.IsSFX = !GS.PlayerSelection.IsSFX;
				SoundController.IsMute = !GS.PlayerSelection.IsSFX;

				if (GS.PlayerSelection.IsSFX) {
					SoundButton.localPosition = new Vector3 (-0.4437695f, 0, 1);
				} else {
					SoundButton.localPosition = new Vector3 (0.4594723f, 0, 1);
				}
				GS.SavePlayerPrefabs ();
			}
		}
		#endregion
		
		#region Button Events
		void ShareHighScore ()
		{
			EtceteraAndroid.showEmailComposer (string.Empty, "Beat my Score in Pic Crossword", "Just scored " + GS.PlayerSelection.HighScore + " Points in 'Pic Crossword', brilliant combination of crossword and picture puzzles.'\nurl : http://goo.gl/fyFH84", true);
		}
		
		/// <summary>
		/// Changes the sound to on.
		/// </summary>
		void ChangeSoundToOn ()
		{
			if (GS.IsCheckForUpdates) {
				return;
			}
			
			// Flips the stored SFX setting and derives the mute state from it, then swaps the
			// button material.
			GS.PlayerSelection.IsSFX = !GS.PlayerSelection.IsSFX;
			SoundController.IsMute = !GS.PlayerSelection.IsSFX;
			if (SoundController.IsMute) {
				SoundButtonNew.GetComponent<Renderer> ().sharedMaterial = ForSound [1];
			} else {
				SoundButtonNew.GetComponent<Renderer> ().sharedMaterial = ForSound [0];
			}
			GS.SavePlayerPrefabs ();
		}
		
		/// <summary>
		/// Changes the pack.
		/// </summary>
		/// <param name="args">Arguments.</param>
		public void ChangePack (ButtonEventArgs args)
		{
			if (MenuScroll.Scrolling) {
				return;
			}
             
			bool isPackExist = false;
			// Data holds the zero-based pack index; pack N is stored on the server and on disk as
			// N+1.
			GS.packNum = int.Parse (args.Data);
			
			GS.packString = string.Empty;
			hash = new Hashtable ();
			
			// The second comma-separated field of the pack's info string says whether the pack is
			// on the device.
			isPackExist = bool.Parse (GS.PlayerSelection.EveryPackInfo [GS.packNum].Split (',') [1]);
			// A missing pack always returns here. The download starts only when nothing else is
			// downloading and there is a connection; for pack index 2 it fetches .../3/images.bz
			// into 3.bz.
			if (!isPackExist && !GS.DownloadingPackages.Contains (GS.packNum) && GS.DownloadingPackages.Count == 0) {
				if (GameEngine.IsInternetConnection ()) {
					GS.URL = "http://www.wordgame.example/PicCrossword/" + (GS.packNum + 1) + "/images.bz";
					GS.packNo = GS.packNum;      
					GS.LocalPath = File.DataPath () + "/" + (GS.packNo + 1) + ".bz";
					NotificationCentre.PostNotification (new Notification (this, "ShowDownloadProgress", "Pack" + (GS.packNo + 1)));
					NotificationCentre.PostNotification (this, "StartMyThread");
					hash.Add ("Pack", (GS.packNo + 1).ToString ());
				}
				
				return;
			} else if (!isPackExist && GS.DownloadingPackages.Count > 0) {
				return;
			}
			
			NotificationCentre.PostNotification (new Notification (this, "AudioPlaySFX", 3));
			
			// Pack 1 maps to "1"; every other index keeps the empty string set above.
			switch (GS.packNum) {
			case 1:
				GS.packString = "1";
				break;
			case 0:
				GS.packString = string.Empty;
				break;
			}
			// Before the help has been shown, the helper flags are loaded and input moves to the
			// Helpers layer.
			if (!GS.PlayerSelection.IsShowHelp) {
				GridFormer.hoCo = GS.PlayerSelection.IsFirstWordHelp;
				GridFormer.veCo = GS.PlayerSelection.IsSecondWordHelp;
				DetectionAndSwipe.checkT = false;
				GameEngine.CurrentLayer = "Helpers";
			}
			
			// A locked pack shows a confirm alert with its coin price and sets GS.IsPackUnlock; an
			// owned pack clears its new-content flag, saves, and loads GamePlay through the Wait
			// scene.
			if (!GS.PlayerSelection.IsPurchasedPack [GS.packNum]) {
				GameEngine.CurrentLayer = "Base";
				GS.IsPackUnlock = true;
				EtceteraAndroid.showAlert ("Pic Crossword", "You will be charged with " + GS.PlayerSelection.PurchaseCoins [GS.packNum] + " Coins to unlock this pack", "OK", "Cancel");
			} else { 
				GS.PlayerSelection.isAnyPacksAdded [GS.packNum] = false;
				GS.SavePlayerPrefabs ();
				hash.Clear ();
				hash.Add ("Crossword Screen", "Pack " + (GS.packNo + 1).ToString ());
				GS.NextLevel = "GamePlay";
				Application.LoadLevel ("Wait");
			}
		}
		
		/// <summary>
		/// Sends the feedback.
		/// </summary>
		void SendFeedback ()
		{
			EtceteraAndroid.showEmailComposer ("feedback@crossword.example", "Feedback for Picture Crossword", string.Empty, true);
		}

		/// <summary>
		/// Updates the coins size start.
		/// </summary>
		void UpdateCoinsNStart ()
		{
			// CoinText1 and LevelText1 are written only when their partner label exists.
			if (CoinText) {
				CoinText.text = GS.PlayerSelection.Coins.ToString ();
				CoinText1.text = GS.PlayerSelection.Coins.ToString ();
			}
			if (StarText) {
				StarText.text = string.Empty;
			}
			if (LevelText) {
				LevelText.text = "Crossword " + currentLevelText;
				LevelText1.text = "Crossword " + currentLevelText;
			}
		}
		/// <summary>
		/// Changes the scene.
		/// </summary>
		/// <param name="args">Arguments.</param>
		void ChangeScene (ButtonEventArgs args)
		{
			if (GS.IsCheckForUpdates) {
				return;
			}
            
			// In the completed-packs view this button returns to the normal list; with 10 packs
			// and 3 completed it posts setScrollValues "8".
			if (isShownCompletedPacks) {
				
				MenuScroll.StopScroll = true;
				// Scrolling is blocked for 0.5 s while the list is reset.
				StartCoroutine (makeScrollStopFalse (0.5f));
				NotificationCentre.PostNotification (new Notification (this, "setScrollValues", (GS.PlayerSelection.AllPacksNames.Count - MenuScroll.completedPacks.Count + 1).ToString ()));
				isShownCompletedPacks = false;
				return;
			}
			
			// The target scene name goes into GS.NextLevel and the Wait scene is loaded, the same
			// pattern ChangePack uses.
			GS.NextLevel = args.Data;
			Application.LoadLevel ("Wait");
		}
		
		IEnumerator makeScrollStopFalse (float f)
		{
			yield return new WaitForSeconds (f);
			MenuScroll.StopScroll = false;
		}
		
		/// <summary>
		/// Shows the completed packs.
		/// </summary>
		void ShowCompletedPacks ()
		{
			
			MenuScroll.StopScroll = true;
			StartCoroutine (makeScrollStopFalse (0.5f));
			NotificationCentre.PostNotification (new Notification (this, "setScrollValues", MenuScroll.completedPacks.Count.ToString ()));
			isShownCompletedPacks = true;
		}
		
		/// <summary>
		/// Shares the game.
		/// </summary>
		public void ShareGame ()
		{
			EtceteraAndroid.showEmailComposer (string.Empty, "Picture Crossword", "Hey I came accross this awesome game Picture Crossword, i think you all will love it too...\nURL: http://goo.gl/fyFH84", true);
		}
		
		public void PrivacyPolicy ()
		{
			Debug.Log ("Privacy Policy Button clicked");
			EtceteraAndroid.showWebView ("http://www.gamestudio.example/privacy-policy");
		}
		
		/// <summary>
		/// Pops up in.
		/// </summary>
		/// <returns>The in.</returns>
		/// <param name="args">Arguments.</param>
		IEnumerator PopupIn (ButtonEventArgs args)
		{
			if (GS.IsCheckForUpdates) {
				yield break;
			}
			
			// In GamePlay scenes, popups stay closed until the help has been shown.
			if (!GS.PlayerSelection.IsShowHelp && Application.loadedLevelName.StartsWith ("GamePlay", StringComparison.OrdinalIgnoreCase)) {
				yield break;
			}
			string popupName = args.Data;
			switch (popupName) {
			case "Setting":
				// The panel grows from zero back to its saved scale; the sound hit area is
				// measured only after the tween ends, when the button has its final size.
				iTween.ScaleTo (PSetting, iTween.Hash ("x", trSettingsScale.x, "y", trSettingsScale.y, "time", FloatingMenuTime));
				GameEngine.CurrentLayer = "Settings";
				yield return new WaitForSeconds (FloatingMenuTime);
				sound = GameEngine.GetBoundingRect (SoundButton.GetComponent<Renderer> (), GUICam);
				// The layer is set again after the wait, so it is Settings when the tween ends
				// even if it was changed meanwhile.
				GameEngine.CurrentLayer = "Settings";
				yield break;
			case "Helpers":
				// The Helpers panel opens only when help is not ready and no helper popup is
				// active.
				if (!GameLogic.IsHelpReady && !(DetectionAndSwipe.isHelperActive)) {
					iTween.MoveTo (PHelpers, iTween.Hash ("y", 0f, "time", FloatingMenuTime));
					isHelper = true;
					GameEngine.CurrentLayer = "Helpers";
					yield return new WaitForSeconds (FloatingMenuTime);
					GameEngine.CurrentLayer = "Helpers";
				}
				yield break;
			case "In-Apps":
				// Marks a helper popup as active while the store is open, which blocks the Helpers
				// popup until PopupOut clears it.
				DetectionAndSwipe.isHelperActive = true;
				iTween.MoveTo (PInApps, iTween.Hash ("y", 0, "time", FloatingMenuTime));
				GameEngine.CurrentLayer = "In-Apps";
				yield return new WaitForSeconds (FloatingMenuTime);
				GameEngine.CurrentLayer = "In-Apps";
				yield break;
			case "Game-Completed":
				iTween.MoveTo (PGameComplete, iTween.Hash ("y", 0, "time", FloatingMenuTime));
				GameEngine.CurrentLayer = "GameComplete";
				yield return new WaitForSeconds (FloatingMenuTime);
				GameEngine.CurrentLayer = "GameComplete";
				yield break;
			case "Share":
				EtceteraAndroid.showEmailComposer (string.Empty, "Picture Crossword", "Hey I came accross this awesome game Picture Crossword, i think you all will love it too...\nURL: http://goo.gl/fyFH84", true);
				yield break;
			}
		}
		
		/// <summary>
		/// Pops up out.
		/// </summary>
		/// <returns>The out.</returns>
		/// <param name="args">Arguments.</param>
		IEnumerator PopupOut (ButtonEventArgs args)
		{
			string popupName = args.Data;
			switch (popupName) {
			case "Setting":
				// After closing, the sound rect is reset to the empty one so taps where the knob
				// was no longer toggle sound.
				iTween.ScaleTo (PSetting, iTween.Hash ("x", 0.0f, "y", 0.0f, "time", FloatingMenuTime));
				yield return new WaitForSeconds (FloatingMenuTime);
				GameEngine.CurrentLayer = "Base";
				sound = new Rect (int.MinValue, int.MinValue, int.MinValue, int.MinValue);
				yield break;
			case "Helpers":
				iTween.MoveTo (PHelpers, iTween.Hash ("y", 20, "time", FloatingMenuTime));
				yield return new WaitForSeconds (FloatingMenuTime);
				GameEngine.CurrentLayer = "Base";
				isHelper = false;
				yield break;
			case "In-Apps":
				DetectionAndSwipe.isHelperActive = false;
				iTween.MoveTo (PInApps, iTween.Hash ("y", 20, "time", FloatingMenuTime));
				yield return new WaitForSeconds (FloatingMenuTime);
				// Closing the store returns to Helpers when that panel is still open underneath.
				if (isHelper) {
					GameEngine.CurrentLayer = "Helpers";
				} else {
					GameEngine.CurrentLayer = "Base";
				}
				yield break;
			case "Game-Completed":
				iTween.MoveTo (PGameComplete, iTween.Hash ("y", 50, "time", FloatingMenuTime));
				yield return new WaitForSeconds (FloatingMenuTime);
				GameEngine.CurrentLayer = "Base";
				yield break;
			}
		}
		
		/// <summary>
		/// Download the specified args.
		/// </summary>
		/// <param name="args">Arguments.</param>
		void Download (ButtonEventArgs args)
		{
			string url = args.Data;
			// The free-game flag is saved before the URL opens.
			GS.PlayerSelection.IsFreeGameDownloaded = true;
			GS.SavePlayerPrefabs ();
			NotificationCentre.PostNotification (new Notification (this, "PopupOut", new ButtonEventArgs (this, "AdsBannerLarge", gameObject)));
			Application.OpenURL (url);
			GameEngine.CurrentLayer = "LevelComplete";
		}
		
		void BestSeller ()
		{
			EtceteraAndroid.showWebView (GS.PlayerSelection.BestSellerUrl);
		}
		
		void PromotionalBestSeller ()
		{
			Application.OpenURL (PROMOTIONAL_BANNER);
			// The 50-coin reward is given only once, guarded by a saved flag; the page opens every
			// time.
			if (!GS.PlayerSelection.IsRewaredMrMalon) {
				GS.PlayerSelection.IsRewaredMrMalon = true;
				GS.PlayerSelection.Coins += 50;
				GS.SavePlayerPrefabs ();
			}
		}
		#endregion
		
	}
}
