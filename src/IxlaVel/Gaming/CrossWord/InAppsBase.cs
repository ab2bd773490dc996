/*
 * Routes in-app purchase and leaderboard requests from menu buttons on Android. Awake registers
 * the component with NotificationCentre under several names, including PurchaseCoin,
 * RestorePurchase and ShowGameCenter, which match the methods below. PurchaseCoin stores the
 * requested product in the static prodID and closes the In-Apps popup with a PopupOut notification
 * that MenuActionsBase handles. When the device is online, it asks GoogleIAB for the inventory
 * while GameEngine.CurrentLayer is held at Wait. RestorePurchase reuses that same path with the
 * remove-ads product.
 */
using System.Collections;
using IxlaVel.Gaming.Engine;
using Prime31;
using UnityEngine;

namespace IxlaVel.Gaming.CrossWord
{
	/// <summary>
	/// Gets the state of in apps.
	/// </summary>
	public class InAppsBase : MonoBehaviour
	{
		/// <summary>
		/// The prod ID.
		/// </summary>
		public static string prodID = string.Empty;
		
		#region Unity Functions
		/// <summary>
		/// Awakes the scene.
		/// </summary>
		private void Awake ()
		{
			NotificationCentre.AddObserver(this, "PurchaseDone");
			NotificationCentre.AddObserver(this, "PurchaseFailed");
			NotificationCentre.AddObserver(this, "PurchaseCancel");
			NotificationCentre.AddObserver(this, "RestoreFailed");
			NotificationCentre.AddObserver(this, "RestoreFinishied");
			NotificationCentre.AddObserver(this, "PurchaseCoin");
			NotificationCentre.AddObserver(this, "RestorePurchase");
			NotificationCentre.AddObserver(this, "ShowGameCenter");
		}
		#endregion
		
		#region Game In-App Purchases
		/// <summary>
		/// Purchases the coin.
		/// </summary>
		/// <returns>The coin.</returns>
		/// <param name="data">Data.</param>
		IEnumerator PurchaseCoin (IxlaVel.Gaming.Engine.ButtonEventArgs data)
		{
			Debug.Log("In Purchase coin");
			// prodID is set before the connectivity check, so it keeps the requested ID even when
			// the purchase stops at the offline alert.
			prodID=data.Data;
			IxlaVel.Gaming.Engine.ButtonEventArgs args= new  IxlaVel.Gaming.Engine.ButtonEventArgs();
			args.Data = "In-Apps";
			NotificationCentre.PostNotification(new  IxlaVel.Gaming.Engine.Notification(this,"PopupOut",args));
			
			// Only LAN/Wi-Fi or carrier data count as online; NotReachable goes straight to the
			// alert and leaves the layer unchanged.
			if(Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork){
				GameEngine.CurrentLayer="Wait";
				// The extra 0.05 s lets the In-Apps slide-out (FloatingMenuTime long) finish
				// first; that slide-out resets the layer to Helpers or Base.
				yield return new WaitForSeconds(MenuActionsBase.FloatingMenuTime + 0.05f);
				if(prodID != "crossword.removeads")
				{
					Debug.Log("IN NOt Removeads");
					GoogleIAB.queryInventory (GS.InAppUniqueIDs);
				}
				else
				{
					// For remove-ads, the inventory is queried only while ads are still shown;
					// otherwise the player sees an alert, but the 5-second wait below still runs.
					if(GS.PlayerSelection.IsShowAds)
					{
						Debug.Log("IN IS ShowAds:");
						GoogleIAB.queryInventory (GS.InAppUniqueIDs);
					}else{
						Debug.Log("IN Ads allready Removed:::");
						EtceteraAndroid.showAlert("Picture Crossword","Ads Already Removed","OK");
					}
					Debug.Log("After Hide MINE:");
				}
				// Wait is set again because the finished PopupOut had switched the layer away from
				// it; after 5 s the layer returns to Helpers or Base according to isHelper.
				GameEngine.CurrentLayer="Wait";
				yield return new WaitForSeconds(5);
				if(MenuActionsBase.isHelper){
					GameEngine.CurrentLayer="Helpers";
				}else{
					GameEngine.CurrentLayer="Base";
				}
				
				Debug.Log("LAyer:"+GameEngine.CurrentLayer);
				Debug.Log("After HIde");
			}else{
				EtceteraAndroid.showAlert("Picture Crossword","No Internet Connection Available : ","OK");
			}
		}
		
		/// <summary>
		/// Restores the purchase.
		/// </summary>
		/// <returns>The purchase.</returns>
		/// <param name="args">Arguments.</param>
		IEnumerator RestorePurchase(ButtonEventArgs args)
		{
			NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "In-Apps", null)));
			GameEngine.CurrentLayer="Wait";
			yield return new WaitForSeconds(0.5f);
			// The restore flag is set before PurchaseCoin runs as its own coroutine, so
			// RestorePurchase ends without waiting for the query.
			InAppStoreKitAndroid.isRestoreItem=true;
			Debug.Log("IN Restore Purchase:");
			IxlaVel.Gaming.Engine.ButtonEventArgs data=new IxlaVel.Gaming.Engine.ButtonEventArgs();
			data.Data="crossword.removeads";
			Debug.Log("JUst before Call CoRoutine:");
			StartCoroutine(PurchaseCoin(data));
			
			Debug.Log("After Coroutine:");
			Debug.Log("After Hide Dialog of REstore:");
		}
		#endregion
		
		#region GameCentre
		/// <summary>
		/// Shows the game center.
		/// </summary>
		private void ShowGameCenter ()
		{
			if (GameEngine.IsInternetConnection ()) {
				// The high score is cast to long for submission, with an empty tag, before the
				// leaderboard is shown.
				PlayGameServices.submitScore (GS.LeaderBoardIdGP, (long)GS.PlayerSelection.HighScore, string.Empty);
				PlayGameServices.showLeaderboard (GS.LeaderBoardIdGP);
			} else {
				EtceteraAndroid.showAlert ("Pic Crossword", "Please check your internet connection . Try again later.", "OK");
			}
		}
		#endregion
		
	}
}
