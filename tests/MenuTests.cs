/*
 * The tests seed pack progress and coins on a StartRun, then read positions, labels and layers
 * from the text a session or Play returns. They cover the two-column pack list, the separate
 * screen for completed packs and scrolling by drag and swipe. They also open a free pack and pay
 * coins for a priced one, whose unlock persists to the next Play.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main menu's pack list and opening a pack.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void PacksLieInTwoColumnsCompletedPacksHaveTheirOwnScreenAndTheListScrolls()
        {
            using (StartRun run = new StartRun())
            {
                run.Play(string.Empty);
                // Items are indexed from zero by pack, so item 2 is Pack3; level 2 is past its one
                // puzzle, which takes Pack3 off the main list and onto the completed screen.
                run.SetSavedItem("CurrentPackLevel", 2, "2");
                // Item 4 marks Pack5 as added, which shows its NEW label.
                run.SetSavedItem("isAnyPacksAdded", 4, "true");
                run.SetSaved("NoOfOldPacks", "1");
                using (StartSession game = new StartSession(run))
                {
                    string menu = game.Do("show", "show Pack1", "show Pack2", "show Pack4");
                    // Columns sit at x = 2.7 and −2.7 and rows 5.0 apart: Pack1 and Pack2 share y
                    // 4.4, and Pack4 is one row down at 4.4 − 5.0 = −0.6.
                    Assert.Contains("Pack1: active True, position (2.7, 4.4, 0.0)", menu);
                    Assert.Contains("Pack2: active True, position (-2.7, 4.4, 0.0)", menu);
                    Assert.Contains("Pack4: active True, position (2.7, -0.6, 0.0)", menu);
                    Assert.Contains("Pack5/New: NEW\n", menu);
                    Assert.Contains("Pack6/Price: 200 Coins\n", menu);
                    // No coins were seeded, so the header shows 200, the sum the priced-pack test
                    // below spends.
                    Assert.Contains("Header/CoinText: 200\n", menu);
                    Assert.DoesNotContain("Pack3/PackName", menu);

                    string completed = game.Do("tap CompletedPacksTile(Clone)", "show");
                    Assert.Contains("CompletedPacks/Pack3/PackName: MOVIE\n", completed);
                    Assert.DoesNotContain("Pack1/PackName", completed);
                    string back = game.Do("tap Btn_Back", "show");
                    Assert.Contains("Packs/Pack1/PackName: 8 X 8 Grid\n", back);
                    Assert.Contains("level MainMenu", back);

                    // A drag moves the list with the finger and a lift without movement leaves it
                    // there; a swipe lifts while moving and flings it on past the drag, to the ends.
                    Assert.Contains("Packs: active True, position (-1.0, 5.0, 0.0)", game.Do("drag Pack7 Pack5", "release", "show Packs"));
                    // The fling from Pack5 toward Pack7 stops at y 0.0 and the reverse fling at
                    // 5.4, the two ends of the list's travel.
                    Assert.Contains("Packs: active True, position (-1.0, 0.0, 0.0)", game.Do("swipe Pack5 Pack7", "wait 1", "show Packs"));
                    Assert.Contains("Packs: active True, position (-1.0, 5.4, 0.0)", game.Do("swipe Pack7 Pack5", "wait 1", "show Packs"));
                }
            }
        }

        [Fact]
        public void AFreePackOpensTheGameThroughTheWaitLevel()
        {
            using (StartRun run = new StartRun())
            {
                // The first Play argument is empty here; PlayTests passes a screen size in its
                // place.
                string opened = run.Play(string.Empty, "tap Pack2", "show");
                Assert.Contains("level GamePlay", StartRun.After(opened, "show"));
                Assert.Contains("Header/LevelText: Crossword 1\n", opened);
            }
        }

        [Fact]
        public void APricedPackIsUnlockedForItsCoinsOrOpensTheStoreOrStaysLocked()
        {
            using (StartRun run = new StartRun())
            {
                run.Play(string.Empty);
                using (StartSession game = new StartSession(run))
                {
                    string asked = game.Do("tap Pack6", "show");
                    // Pack6 costs 200 and the unseeded purse holds 200, so its price is exactly
                    // affordable.
                    Assert.Contains("alert 'Pic Crossword': You will be charged with 200 Coins to unlock this pack [OK|Cancel]", asked);
                    string cancelled = game.Do("alert Cancel", "show");
                    Assert.Contains("level MainMenu, layer Base", cancelled);
                    Assert.Contains("Pack6/Price: 200 Coins\n", cancelled);

                    // Pack7 costs 300, as its label shows at the end, more than the 200 held, so
                    // OK on its alert opens the store and charges nothing.
                    string short1 = game.Do("tap Pack7", "alert OK", "show");
                    Assert.Contains("layer In-Apps", short1);
                    Assert.Contains("Header/CoinText: 200\n", short1);

                    // Paying for Pack6 takes the coins from 200 to 0 and opens the game.
                    string unlocked = game.Do("tap Btn_InAppsClose", "wait 1", "tap Pack6", "alert OK", "show");
                    Assert.Contains("level GamePlay", unlocked);
                    Assert.Contains("Header/CoinText: 0\n", unlocked);
                }
                // A second Play on the same run reads the saved unlock: Pack6 lists no price,
                // while Pack7 still shows 300 Coins.
                string menu = run.Play(string.Empty, "show");
                Assert.DoesNotContain("Pack6/Price", StartRun.After(menu, "show"));
                Assert.Contains("Pack7/Price: 300 Coins\n", menu);
            }
        }
    }
}
