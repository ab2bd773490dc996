using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Setting popup, sound, menu popup and hover colour; the store, free
    /// videos, promotion and the device services, and the rules they rest on.
    /// </summary>
    public class StoreTests
    {
        /// <summary>
        /// A run whose device is online. Its first start checks the content server in the
        /// background and would stay on Loading; this start marks the check done.
        /// </summary>
        static StartRun Online()
        {
            StartRun run = new StartRun();
            run.Play("--online");
            return run;
        }

        /// <summary>
        /// What one command printed, up to the next command.
        /// </summary>
        static string Step(string output, string command)
        {
            string after = StartRun.After(output, command);
            // The search starts at index 1, so a prompt at the very start is skipped. next + 1
            // keeps that line's newline, and with no later prompt the rest is returned.
            int next = after.IndexOf("\n> ", 1, StringComparison.Ordinal);
            return next < 0 ? after : after.Substring(0, next + 1);
        }

        static string Prefs(StartRun run)
        {
            return File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt"));
        }

        [Fact]
        public void SettingsSwitchMutesAndIsSavedMenuPopupOpensAndClosesAndLabelTakesHoverColour()
        {
            using (StartRun run = new StartRun())
            {
                string first = run.Play(string.Empty, "tap Btn_Settings", "show Btn_Settings/Label", "tap SoundButton", "show SoundButton", "tap Btn_SettingsClose", "show Header/Btn_Settings/Label", "tap Btn_Menu", "show", "tap Btn_Menu", "show Btn_Menu/02_Menu", "show Btn_Share");
                Assert.Contains("[Audio] play Tile", Step(first, "tap Btn_Settings"));
                Assert.Contains("material LabelHover", Step(first, "show Btn_Settings/Label"));
                // The switch knob at x 0.5 is the muted position, which is kept in the save as
                // IsSFX false.
                Assert.Contains("local (0.5, 0.0, 1.0)", Step(first, "show SoundButton"));
                // Once sound is muted, closing the popup plays no sound.
                Assert.DoesNotContain("[Audio]", Step(first, "tap Btn_SettingsClose"));
                Assert.Contains("material LabelNormal", Step(first, "show Header/Btn_Settings/Label"));
                // While the menu popup is open, its button reads HIDE MENU. The second tap closes
                // it, restores MENU and hides Btn_Share.
                Assert.Contains("MenuPopUp/Btn_Menu/02_Menu: HIDE MENU\nMenuPopUp/ChildMenu/Btn_Share/Label: SHARE\n", Step(first, "show"));
                Assert.Contains("text: MENU\n", Step(first, "show Btn_Menu/02_Menu"));
                Assert.Contains("! no active object Btn_Share", Step(first, "show Btn_Share"));
                Assert.Contains("<IsSFX>false</IsSFX>", Prefs(run));

                string second = run.Play(string.Empty, "show SoundButton", "show Btn_Sound", "tap Btn_Sound", "show Services/Btn_Sound", "tap Btn_Settings");
                // The second run restores the muted switch and the header's SoundOff from the
                // save. Tapping Btn_Sound turns sound back on, so the next tap plays again.
                Assert.Contains("local (0.5, 0.0, 1.0)", Step(second, "show SoundButton"));
                Assert.Contains("material SoundOff", Step(second, "show Btn_Sound"));
                Assert.Contains("material SoundOn", Step(second, "show Services/Btn_Sound"));
                Assert.Contains("[Audio] play Tile", Step(second, "tap Btn_Settings"));
            }
        }

        [Fact]
        public void StoreVideoPromotionLeaderboardSharingAndFreeGameAnswerThroughTheDevice()
        {
            using (StartRun run = Online())
            {
                string prefs = Path.Combine(run.DataPath, "PlayerPrefs.txt");
                // A high score of 40 is seeded so the share text and the leaderboard have a number
                // to show.
                File.WriteAllText(prefs, Prefs(run).Replace("<HighScore>0</HighScore>", "<HighScore>40</HighScore>"));
                string output = run.Play("--online", "tap Btn_Store", "tap Buy_five", "wait 5", "tap Btn_Video", "tap Btn_Promotion", "tap Btn_BestSeller",
                    "tap Btn_Menu", "tap Btn_Share", "tap Btn_ShareScore", "tap Btn_Feedback", "tap Btn_Privacy", "tap Btn_Leaderboard",
                    "tap Btn_Store", "tap Btn_Restore", "wait 6", "tap Btn_Store", "tap Btn_FreeGame", "show");
                Assert.Contains("[Ads] interstitial requested", output);
                // Nothing is purchased, so the buy adds no coins.
                Assert.Contains("IN NOt Removeads\n[Billing] query inventory crossword.removeads,crossword.one,crossword.two,crossword.five,crossword.ten,crossword.twenty: nothing purchased", Step(output, "tap Buy_five"));
                Assert.Contains("[Ads] video shown", Step(output, "tap Btn_Video"));
                Assert.Contains("[Device] OpenURL market://details?id=com.example.promotedgame", Step(output, "tap Btn_Promotion"));
                Assert.Contains("[Device] web view http", Step(output, "tap Btn_BestSeller"));
                Assert.Contains("subject 'Picture Crossword': Hey I came accross this awesome game", Step(output, "tap Btn_Share"));
                Assert.Contains("subject 'Beat my Score in Pic Crossword': Just scored 40 Points", Step(output, "tap Btn_ShareScore"));
                Assert.Contains("[Device] e-mail to 'feedback@crossword.example'", Step(output, "tap Btn_Feedback"));
                Assert.Contains("[Device] web view http://www.gamestudio.example/privacy-policy", Step(output, "tap Btn_Privacy"));
                Assert.Contains("[Games] leaderboard YOUR_LEADERBOARD_ID best 40", Step(output, "tap Btn_Leaderboard"));
                Assert.Contains("IN IS ShowAds:\n[Billing] query inventory", Step(output, "tap Btn_Restore"));
                Assert.Contains("[Device] OpenURL market://details?id=com.example.freegame", Step(output, "tap Btn_FreeGame"));
                string screen = StartRun.After(output, "show");
                Assert.Contains("layer Base", screen);
                // Three videos give 75 coins, so one gives 25. Adding 50 for the promotion makes
                // 200 + 25 + 50 = 275.
                Assert.Contains("Header/CoinText: 275\n", screen);
                Assert.Contains("<IsFreeGameDownloaded>true</IsFreeGameDownloaded>", Prefs(run));
                Assert.Contains("<IsShowAds>true</IsShowAds>", Prefs(run));
            }
        }

        [Fact]
        public void ThreeVideosADayThenTheButtonIsDisabledUntilADayHasPassed()
        {
            using (StartRun run = Online())
            {
                string first = run.Play("--online", "tap Btn_Video", "tap Btn_Video", "tap Btn_Video", "show Btn_Video", "tap Header/Btn_Video", "show");
                Assert.Contains("material VideoDisable", Step(first, "show Btn_Video"));
                Assert.Contains("You reached the max limit", Step(first, "tap Header/Btn_Video"));
                // Three videos at 25 coins each give 200 + 75 = 275, and a fourth tap is refused.
                Assert.Contains("Header/CoinText: 275\n", StartRun.After(first, "show"));

                // The limit holds across a restart within the same day.
                string second = run.Play("--online", "show Btn_Video", "tap Btn_Video");
                Assert.Contains("material VideoDisable", Step(second, "show Btn_Video"));
                Assert.Contains("You reached the max limit", Step(second, "tap Btn_Video"));

                string prefs = Path.Combine(run.DataPath, "PlayerPrefs.txt");
                // LastGameOver is moved 25 hours back, past a day, so the count resets and the
                // next video is counted as the first.
                File.WriteAllText(prefs, Regex.Replace(Prefs(run), "LastGameOver\t[^\n]*", "LastGameOver\t" + DateTime.Now.AddHours(-25)));
                string third = run.Play("--online", "show Btn_Video", "tap Btn_Video");
                Assert.Contains("material VideoEnable", Step(third, "show Btn_Video"));
                Assert.Contains("[Ads] video shown", Step(third, "tap Btn_Video"));
                Assert.Contains("adcount\t1\n", Prefs(run));
            }
        }

        [Fact]
        public void PromotionRewardsFiftyCoinsOnlyOnce()
        {
            using (StartRun run = new StartRun())
            {
                // Two taps on the promotion reward 50 only once, and a later run only opens its
                // URL.
                string first = run.Play(string.Empty, "tap Btn_Promotion", "tap Services/Btn_Promotion", "show");
                Assert.Contains("Header/CoinText: 250\n", StartRun.After(first, "show"));
                string second = run.Play(string.Empty, "tap Btn_Promotion", "show");
                Assert.Contains("[Device] OpenURL", Step(second, "tap Btn_Promotion"));
                Assert.Contains("Header/CoinText: 250\n", StartRun.After(second, "show"));
            }
        }

        [Fact]
        public void UnpaidBillingAddsNoCoinsAndKeepsAdsAndOfflineTheStoreSaysSo()
        {
            using (StartRun run = Online())
            {
                // Unpaid buys leave 200 coins and ads on, both on screen and in the save.
                string online = run.Play("--online", "tap Btn_Store", "tap Buy_twenty", "wait 5", "tap Btn_Store", "tap Buy_removeads", "wait 5", "show");
                Assert.Contains("IN IS ShowAds:\n[Billing] query inventory crossword.removeads,crossword.one,crossword.two,crossword.five,crossword.ten,crossword.twenty: nothing purchased", Step(online, "tap Buy_removeads"));
                Assert.Contains("Header/CoinText: 200\n", StartRun.After(online, "show"));
                Assert.Contains("<Coins>200</Coins>", Prefs(run));
                Assert.Contains("<IsShowAds>true</IsShowAds>", Prefs(run));

                // Without --online, the store shows an alert and never queries billing.
                string offline = run.Play(string.Empty, "tap Btn_Store", "tap Buy_one");
                Assert.Contains("[Device] alert 'Picture Crossword': No Internet Connection Available", Step(offline, "tap Buy_one"));
                Assert.DoesNotContain("[Billing] query", Step(offline, "tap Buy_one"));
            }
        }
    }
}
