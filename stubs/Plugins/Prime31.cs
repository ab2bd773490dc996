// Stand-ins for the Prime31 Android plug-ins the game calls: EtceteraAndroid (alerts, review
// prompt, e-mail composer, web view, progress dialog), EtceteraAndroidManager, GoogleIAB (billing)
// and PlayGameServices (leaderboards). They print what the device would show, with Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    /// <summary>
    /// Native dialogs. An alert stays open until a button of it is pressed.
    /// </summary>
    public static class EtceteraAndroid
    {
        /// <summary>
        /// The title of the open alert, or null when none is open.
        /// </summary>
        public static string OpenAlertTitle { get; private set; }

        /// <summary>
        /// The message of the open alert.
        /// </summary>
        public static string OpenAlertMessage { get; private set; }

        /// <summary>
        /// The buttons of the open alert.
        /// </summary>
        public static string[] OpenAlertButtons { get; private set; }

        public static void showAlert(string title, string message, string positiveButton)
        {
            Open(title, message, positiveButton);
        }

        public static void showAlert(string title, string message, string positiveButton, string negativeButton)
        {
            Open(title, message, positiveButton, negativeButton);
        }

        /// <summary>
        /// The review prompt: an alert with OK and Cancel.
        /// </summary>
        public static void askForReviewNow(string title, string message)
        {
            Open(title, message, "OK", "Cancel");
        }

        public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
        {
            Debug.Log("[Device] e-mail to '" + toAddress + "' subject '" + subject + "': " + text);
        }

        public static void showWebView(string url)
        {
            Debug.Log("[Device] web view " + url);
        }

        public static void hideProgressDialog()
        {
        }

        static void Open(string title, string message, params string[] buttons)
        {
            OpenAlertTitle = title;
            OpenAlertMessage = message;
            OpenAlertButtons = buttons;
            Debug.Log("[Device] alert '" + title + "': " + message + " [" + string.Join("|", buttons) + "]");
        }

        /// <summary>
        /// Presses a button of the open alert by its text: the alert closes and
        /// alertButtonClickedEvent is raised with that text. False when no such button is open.
        /// </summary>
        public static bool PressAlertButton(string button)
        {
            if (OpenAlertButtons == null || Array.IndexOf(OpenAlertButtons, button) < 0)
            {
                return false;
            }
            OpenAlertTitle = null;
            OpenAlertMessage = null;
            OpenAlertButtons = null;
            EtceteraAndroidManager.RaiseAlertButtonClicked(button);
            return true;
        }
    }

    /// <summary>
    /// The events the native dialogs raise.
    /// </summary>
    public static class EtceteraAndroidManager
    {
        public static event Action<string> alertButtonClickedEvent;

        internal static void RaiseAlertButtonClicked(string button)
        {
            Action<string> handler = alertButtonClickedEvent;
            if (handler != null)
            {
                handler(button);
            }
        }
    }

    /// <summary>
    /// Google Play billing. This stand-in has no store behind it: whatever is asked for, nothing
    /// is bought.
    /// </summary>
    public static class GoogleIAB
    {
        public static void init(string publicKey)
        {
            Debug.Log("[Billing] init");
        }

        public static void queryInventory(string[] skus)
        {
            Debug.Log("[Billing] query inventory " + string.Join(",", skus) + ": nothing purchased");
        }
    }

    /// <summary>
    /// Google Play games services: keeps the best score submitted to each leaderboard.
    /// </summary>
    public static class PlayGameServices
    {
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void authenticate()
        {
            Debug.Log("[Games] authenticate");
        }

        public static void submitScore(string leaderboardId, long score)
        {
            submitScore(leaderboardId, score, string.Empty);
        }

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            long old;
            if (!best.TryGetValue(leaderboardId, out old) || score > old)
            {
                best[leaderboardId] = score;
            }
            Debug.Log("[Games] submit score " + score + " to " + leaderboardId);
        }

        public static void showLeaderboard(string leaderboardId)
        {
            long score;
            best.TryGetValue(leaderboardId, out score);
            Debug.Log("[Games] leaderboard " + leaderboardId + " best " + score);
        }
    }
}
