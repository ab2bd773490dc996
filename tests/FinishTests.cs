/*
 * Each test starts a StartRun and, where needed, seeds its saved state. It then drives a
 * StartSession with command strings through Do or Spell and asserts on the text those calls
 * return. The first three tests call TutorialDone and go from a solved level to the popup, the
 * rating prompt or the pack's end, the last two reaching it through SolveWithHint. The tutorial
 * test leaves TutorialDone uncalled. Two tests read PlayerPrefs.txt from the run's data path only
 * after the session's using block has ended.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Finishing a crossword and the first-time tutorial, on the 8 X 8 pack (Pack1),
    /// whose level 1 is always the same puzzle, and on the packs that end a run of levels.
    /// </summary>
    public class FinishTests
    {
        /// <summary>
        /// Opens some word of the shown grid and solves the whole crossword with the hint.
        /// </summary>
        static string SolveWithHint(StartSession game)
        {
            // Grid rows are the dump's lines made of two spaces followed only by #, . or capitals;
            // trimming them makes a character's index equal its column.
            string grid = game.Do("show Grid");
            string[] rows = grid.Split('\n').Where(l => Regex.IsMatch(l, @"^  [#.A-Z]+$")).Select(l => l.Trim()).ToArray();
            // The first row holding two adjacent '.' cells supplies the swipe; the puzzle must
            // have one, since otherwise FindIndex yields -1 and rows[-1] throws.
            int row = rows.ToList().FindIndex(r => r.Contains(".."));
            int column = rows[row].IndexOf("..");
            // Cell names join the row and column digits, so row 2, column 3 swipes from 23 to 24;
            // this works only while rows and columns are single digits. The helper panel is opened
            // after that word is open.
            game.Do("swipe " + row + column + " " + row + (column + 1), "wait 1", "tap Btn_Hint", "wait 1");
            // Only the output of the solve step and its twelve-second wait is returned, and the
            // callers here discard it before tapping Btn_Continue.
            return game.Do("tap Btn_SolveCrossword", "wait 12");
        }

        [Fact]
        public void SolvingEveryWordShowsTheLevelCompletePopupAndContinueStartsTheNextPuzzle()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.Do("tap Pack1", "wait 1");
                    // Each entry is start cell, end cell and answer: 03 06 BOAT runs along row 0
                    // from column 3 to 6, while 03 23 BUS runs down column 3 from row 0 to 2.
                    string[] words = { "03 06 BOAT", "03 23 BUS", "06 36 TREE", "23 26 SHOE", "24 64 HOUSE", "40 70 STAR", "43 45 SUN", "60 64 APPLE" };
                    // The output of all eight Spell calls is kept, so the popup assertions also
                    // see text printed while the last word was being solved.
                    string end = string.Concat(words.Select(w => w.Split(' ')).Select(w => game.Spell(w[0], w[1], w[2])));
                    string popup = end + game.Do("wait 3", "show");
                    Assert.Matches(@"WinText: (AWESOME|BRILLIANT|EXCELLENT|FANTASTIC|GREAT|SUPERB|WONDERFUL|AMAZING)\.\.\.!\n", popup);
                    Assert.Contains("Header/CoinText: 300\n", popup);
                    Assert.Contains("LevelScore: 18\n", popup);
                    Assert.Contains("[Ads] interstitial shown", popup);
                    Assert.Contains("layer LevelComplete", popup);

                    string next = game.Do("tap Btn_Continue", "wait 2", "show");
                    Assert.Contains("Header/LevelText: Crossword 2\n", next);
                    Assert.Contains("layer Base", next);
                    Assert.DoesNotContain("Exception", next);
                }
            }
        }

        [Fact]
        public void TheRatingPromptOpensAfterTheFifthLevelAndOkGives100CoinsOnce()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                // Worked coins: 1000 − 499 for the solve hint + 100 for the level + 100 for rating
                // OK gives the 701 asserted below, the same price and level reward that HintTests
                // checks.
                run.SetSaved("Coins", "1000");
                // Items are indexed from zero by pack (MenuTests sets item 4 to flag Pack5), so
                // this puts Pack2 on its fifth level.
                run.SetSavedItem("CurrentPackLevel", 1, "5");
                using (StartSession game = new StartSession(run))
                {
                    game.Do("tap Pack2", "wait 1");
                    SolveWithHint(game);
                    string rating = game.Do("tap Btn_Continue", "wait 2", "show");
                    Assert.Contains("alert 'Do you like this game?'", rating);
                    string rated = game.Do("alert OK", "show");
                    Assert.Contains("Header/CoinText: 701\n", rated);
                }
                // The save file is read after the session has ended and must record the rating;
                // the tag is matched exactly as it is spelled.
                Assert.Contains("<IsAleradyRated>true</IsAleradyRated>", System.IO.File.ReadAllText(System.IO.Path.Combine(run.DataPath, "PlayerPrefs.txt")));
            }
        }

        [Fact]
        public void ThePacksLastPuzzleEndsInGameCompletedAndThePackIsListedCompleted()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                run.SetSaved("Coins", "1000");
                using (StartSession game = new StartSession(run))
                {
                    // Pack3 has a single puzzle, so solving it finishes the pack and Continue
                    // leads to the GameComplete layer rather than another crossword.
                    game.Do("tap Pack3", "wait 1");
                    SolveWithHint(game);
                    string completed = game.Do("tap Btn_Continue", "wait 2", "show");
                    Assert.Contains("PGameComplete/GameCompletedText: PACK COMPLETED\n", completed);
                    Assert.Contains("layer GameComplete", completed);
                    // Once finished, Pack3 is listed on the completed-packs screen, which is
                    // reached through its tile.
                    string menu = game.Do("tap Btn_GameCompleteMenu", "wait 2", "tap CompletedPacksTile(Clone)", "show");
                    Assert.Contains("level MainMenu", menu);
                    Assert.Contains("CompletedPacks/Pack3/Completed: COMPLETED\n", menu);
                }
            }
        }

        [Fact]
        public void TheFirstRunTutorialDemonstratesAnAcrossAndADownWordThenIsDone()
        {
            using (StartRun run = new StartRun())
            {
                // TutorialDone is not called here, so the first-run tutorial runs when Pack1
                // opens.
                using (StartSession game = new StartSession(run))
                {
                    string across = game.Do("tap Pack1", "wait 2", "show Hand");
                    Assert.Contains("Hand: active True", across);
                    // The tutorial's two words are SUN across 43–45 and BUS down 03–23, the same
                    // entries as in the first test's list.
                    string first = game.Do("swipe 43 45", "wait 10", "show");
                    Assert.Contains("HorizontalTextMeshes/Across1: 6.SUN\n", first);
                    string down = game.Do("swipe 03 23", "wait 12", "show tutText/TutorialText", "show");
                    // The doubled backslashes make the expected text contain literal backslash-n
                    // pairs, not line breaks.
                    Assert.Contains("text: NOW YOU ARE \\n READY.. \\n LETS PLAY..!!", down);
                    Assert.Contains("VerticalTextMeshes/Down1: 1.BUS\n", down);
                }
                // All three tutorial flags must be in the save once the session has ended.
                string save = System.IO.File.ReadAllText(System.IO.Path.Combine(run.DataPath, "PlayerPrefs.txt"));
                Assert.Contains("<IsShowHelp>true</IsShowHelp>", save);
                Assert.Contains("<IsFirstWordHelp>true</IsFirstWordHelp>", save);
                Assert.Contains("<IsSecondWordHelp>true</IsSecondWordHelp>", save);
            }
        }
    }
}
