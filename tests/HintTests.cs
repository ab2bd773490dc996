/*
 * Each test opens ACTOR with OpenWord and spends coins through Hint, which opens the helper panel,
 * taps one button and returns a dump. The coin figures chain from the seeded 1000, so each later
 * assertion holds only if every earlier hint charged exactly its listed price. The last test runs
 * two sessions on one run to check that hint results survive a restart.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The four coin-paid hints on the MOVIE pack's ACTOR (across from cell 13).
    /// </summary>
    public class HintTests
    {
        static string Hint(StartSession game, string button)
        {
            // The dump comes after a four-second wait, so it shows the state once the hint has
            // acted.
            return game.Do("tap Btn_Hint", "wait 1", "tap " + button, "wait 4", "show");
        }

        [Fact]
        public void EachHintDoesItsWorkForItsPrice()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                run.SetSaved("Coins", "1000");
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    string prices = game.Do("tap Btn_Hint", "wait 1", "show");
                    Assert.Contains("REMOVE LETTERS 89\n", prices);
                    Assert.Contains("REVEAL A LETTER 49\n", prices);
                    Assert.Contains("REVEAL THE WORD 149\n", prices);
                    Assert.Contains("SOLVE THE CROSSWORD 499\n", prices);
                    game.Do("tap Btn_HelpersClose", "wait 1");

                    // 1000 − 89 for REMOVE LETTERS leaves 911.
                    Assert.Contains("CoinText: 911\n", Hint(game, "Btn_RemoveLetter"));
                    // Tiles whose value is one character still hold a letter (emptied ones read
                    // Empty); sorted, the survivors spell ACORT, the letters of ACTOR, so every
                    // wrong tile was removed.
                    Assert.Equal("ACORT", string.Concat(game.Children("_TBlocks").Values.Where(t => t.Length == 1).OrderBy(t => t)));

                    // 911 − 49 = 862, and afterwards exactly one answer slot holds a letter.
                    Assert.Contains("CoinText: 862\n", Hint(game, "Btn_RevealLetter"));
                    Assert.Single(game.Children("_ABlocks").Values, s => s.Length == 1);

                    // 862 − 149 = 713, and the clue list then shows ACTOR as solved.
                    string word = Hint(game, "Btn_RevealWord") + game.Do("wait 2", "show");
                    Assert.Contains("CoinText: 713\n", word);
                    Assert.Contains("HorizontalTextMeshes/Across1: 2.ACTOR\n", word);

                    // Opening CINEMA down from 28 gives the solve hint a word; 713 − 499 + 100 for
                    // the completed level gives the 314 below.
                    game.Do("swipe 28 78", "wait 1");
                    string solved = Hint(game, "Btn_SolveCrossword") + game.Do("wait 10", "show", "show Grid");
                    Assert.Contains("CoinText: 314\n", solved);
                    Assert.Contains("layer LevelComplete", solved);
                    // POPCORN filling a grid row shows that words beyond ACTOR and CINEMA were
                    // filled in too.
                    Assert.Contains("  POPCORN###\n", solved);
                }
            }
        }

        [Fact]
        public void TooFewCoinsOpensTheStoreAndTakesNothing()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                // 50 coins is below the 89 that removing letters costs, so the store opens
                // instead.
                run.SetSaved("Coins", "50");
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    string store = Hint(game, "Btn_RemoveLetter");
                    Assert.Contains("layer In-Apps", store);
                    Assert.Contains("CoinText: 50\n", store);
                    // All 13 rack tiles still hold letters, so nothing was removed.
                    Assert.Equal(13, game.Children("_TBlocks").Values.Count(t => t.Length == 1));
                }
            }
        }

        [Fact]
        public void NothingLeftToRemoveAlertsFreeAndARevealedSlotStaysLockedAfterARestart()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                run.SetSaved("Coins", "1000");
                Dictionary<string, string> tiles;
                string revealed;
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    Hint(game, "Btn_RemoveLetter");
                    // The second removal finds no wrong letters left; it alerts, and the coins
                    // stay at 911, the figure after the first removal alone.
                    string again = Hint(game, "Btn_RemoveLetter");
                    Assert.Contains("alert 'Picture Crossword': No More Incorrect Letters To Remove", again);
                    Assert.Contains("CoinText: 911\n", again);
                    Hint(game, "Btn_RevealLetter");
                    tiles = game.Children("_TBlocks");
                    // The rack and the key of the one revealed slot are kept to compare with a
                    // fresh session on the same run.
                    revealed = game.Children("_ABlocks").First(s => s.Value.Length == 1).Key;
                }
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    // The rack after the restart equals the one before it, so removed tiles stay
                    // removed.
                    Assert.Equal(tiles, game.Children("_TBlocks"));
                    string letter = game.Children("_ABlocks")[revealed];
                    Assert.Equal(1, letter.Length);
                    // Tapping a revealed slot leaves its letter in place, whereas PlayTests shows
                    // that tapping a placed letter sends it back.
                    game.Do("tap " + revealed);
                    Assert.Equal(letter, game.Children("_ABlocks")[revealed]);
                }
            }
        }
    }
}
