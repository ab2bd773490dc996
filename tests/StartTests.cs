using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start from Loading to the main menu, and resuming saved progress.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstRunReachesMainMenuWithDefaultPacksAndASecondRunResumesTheSave()
        {
            using (StartRun run = new StartRun())
            {
                string first = run.Play(string.Empty, "show");
                string screen = StartRun.After(first, "show");
                Assert.Contains("level MainMenu", screen);
                foreach (string pack in new[] { "8 X 8 Grid", "10 X 10 Grid", "MOVIE", "RIDDLES", "ANIMALS", "FOOD", "CELEB LAST NAMES", "Sports" })
                {
                    Assert.Contains("/PackName: " + pack + "\n", screen);
                }
                Assert.Contains("Header/CoinText: 200\n", screen);
                Assert.Contains("Pack6/Price: 200 Coins", screen);
                Assert.Contains("Pack7/Price: 300 Coins", screen);
                Assert.Contains("No updates available", first);

                string save = System.IO.File.ReadAllText(System.IO.Path.Combine(run.DataPath, "PlayerPrefs.txt"));
                Assert.Contains("<AreDefaultPacksAdded>true</AreDefaultPacksAdded>", save);
                // PurchaseCoins holds the pack prices in order, so the 0, 200 and 300 entries must
                // appear in that sequence.
                Assert.Matches("<PurchaseCoins[^>]*>.*<d2p1:float>0</d2p1:float>.*<d2p1:float>200</d2p1:float>.*<d2p1:float>300</d2p1:float>", save);

                // There is one TotalPackLevels entry per default pack: 2 for 8 X 8, 6 for 10 X 10
                // and 1 for each of the others.
                Assert.Matches("<TotalPackLevels[^>]*>" + string.Concat(new[] { 2, 6, 1, 1, 1, 1, 1, 1 }.Select(n => "<d2p1:float>" + n + "</d2p1:float>")) + "</TotalPackLevels>", save);

                string prefs = System.IO.Path.Combine(run.DataPath, "PlayerPrefs.txt");
                // The coin count is edited in the save file itself. The next run must load it
                // without an exception and show 350.
                System.IO.File.WriteAllText(prefs, save.Replace("<Coins>200</Coins>", "<Coins>350</Coins>"));
                string second = run.Play(string.Empty, "show");
                Assert.DoesNotContain("Exception", second);
                Assert.Contains("Header/CoinText: 350\n", StartRun.After(second, "show"));
            }
        }

        [Fact]
        public void AnUpgradeCountsTheWordsOfThePlayedPuzzlesInTheHighScore()
        {
            using (StartRun run = new StartRun())
            {
                // A save of version 5 whose 8 X 8 pack has its first puzzle (8 words) played and
                // its second begun.
                run.Play(string.Empty, "tap Pack1", "wait 1");
                run.BeginSecondPuzzle(0);
                // A saved version of 5 makes the next start treat the save as older and run the
                // upgrade.
                run.SetSaved("ApplicationVersion", "5");

                Assert.Contains("[Games] submit score 18 to", run.Play(string.Empty));
                Assert.Contains("<HighScore>18</HighScore>", File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt")));
            }
        }

        [Fact]
        public void AFirstRunOnADeviceInArabicReachesMainMenu()
        {
            // The start must reach the menu under an Arabic locale too.
            using (StartRun run = new StartRun { Locale = "ar_SA.UTF-8" })
            {
                Assert.Contains("level MainMenu", StartRun.After(run.Play(string.Empty, "show"), "show"));
            }
        }
    }
}
