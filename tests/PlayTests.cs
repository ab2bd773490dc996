/*
 * Each test plays the MOVIE pack's puzzle through a StartSession, naming cells by their row and
 * column digits. Children maps the rack tiles (_TBlocks) and answer slots (_ABlocks) to their
 * letters or Empty. Swipes open a word, taps move letters between rack and slots, and Type or
 * Spell enter a whole answer. Grid dumps show solved and tinted cells, and a second Play or
 * session on the same run checks what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Playing words, picture tiles, the swipe tint and the layout on the MOVIE pack (Pack3), whose
    /// one puzzle has SCRIPT down from cell 04, ACTOR across from 13 (clue 2) and CINEMA down from 28,
    /// among others.
    /// </summary>
    public class PlayTests
    {
        [Fact]
        public void AWordIsSwipedSpelledOnTheTilesListedAndResumedAfterARestart()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.Do("tap Pack3", "wait 1");
                    string panel = game.Do("swipe 13 17", "wait 1", "show", "show CentreImage");
                    // Swiping 13 to 17 opens ACTOR, clue 2 across, with its picture.
                    Assert.Contains("Text_WordStatus: 2 Across\n", panel);
                    Assert.Contains("texture actor", panel);
                    Dictionary<string, string> tiles = game.Children("_TBlocks");
                    // The rack has 13 tiles, and every letter of ACTOR is among them.
                    Assert.Equal(13, tiles.Count);
                    Assert.All("ACTOR", letter => Assert.Contains(letter.ToString(), tiles.Values));

                    string tileA = tiles.First(t => t.Value == "A").Key;
                    game.Do("tap " + tileA);
                    // Tapping the A tile puts its letter into slot A01.
                    Assert.Equal("A", game.Children("_ABlocks")["A01"]);
                    // Tapping the slot sends the letter back: the slot reads Empty and the same
                    // tile shows A again.
                    game.Do("tap A01");
                    Assert.Equal("Empty", game.Children("_ABlocks")["A01"]);
                    Assert.Equal("A", game.Children("_TBlocks")[tileA]);

                    // Reset empties every slot after two letters were placed.
                    game.Do("tap " + tiles.First(t => t.Value == "C").Key, "tap " + tileA, "tap Reset", "wait 1");
                    Assert.All(game.Children("_ABlocks").Values, slot => Assert.Equal("Empty", slot));

                    string solved = game.Type("ACTOR") + game.Do("show", "show Grid");
                    Assert.Contains("HorizontalTextMeshes/Across1: 2.ACTOR\n", solved);
                    // Row 1 of the grid carries ACTOR in columns 3 to 7, matching cells 13 to 17.
                    Assert.Contains("  ###ACTOR##\n", solved);

                    // The word is left with 02_Back after CINEMA is opened, and 01_Menu then leads
                    // back to the main menu.
                    string back = game.Do("swipe 28 78", "wait 1", "tap 02_Back", "wait 1", "show 01_Menu", "show text14");
                    Assert.Contains("01_Menu: active True", back);
                    Assert.Contains("  renderer: on", StartRun.After(back, "show text14"));
                    Assert.Contains("level MainMenu", game.Do("tap 01_Menu", "wait 2", "show"));
                }

                // A new Play on the same run reopens Pack3 with ACTOR still solved.
                string resumed = run.Play(string.Empty, "tap Pack3", "wait 1", "show", "show Grid");
                Assert.Contains("HorizontalTextMeshes/Across1: 2.ACTOR\n", resumed);
                Assert.Contains("  ###ACTOR##\n", resumed);
            }
        }

        [Fact]
        public void AWrongAnswerSendsTheLettersBack()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    // ROTCA uses ACTOR's letters in the wrong order; every slot is emptied and all
                    // 13 tiles get their letters back.
                    string result = game.Type("ROTCA") + game.Do("show");
                    Assert.All(game.Children("_ABlocks").Values, slot => Assert.Equal("Empty", slot));
                    Assert.Equal(13, game.Children("_TBlocks").Values.Count(t => t.Length == 1));
                    Assert.DoesNotContain("ACTOR", result);
                }
            }
        }

        [Fact]
        public void ALetterGivenByASolvedCrossingWordCannotBeSentBack()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.Do("tap Pack3", "wait 1");
                    // SCRIPT runs down column 4 from row 0 to 5, so its C lands in cell 14,
                    // ACTOR's second cell, which is why slot A02 already holds C.
                    game.Spell("04", "54", "SCRIPT");
                    game.Do("swipe 13 17", "wait 1");
                    Assert.Equal("C", game.Children("_ABlocks")["A02"]);
                    game.Do("tap A02");
                    // The C stays after the tap because it comes from a solved crossing word.
                    Assert.Equal("C", game.Children("_ABlocks")["A02"]);
                }
            }
        }

        [Fact]
        public void APictureTileIsLiftedForThreeCoinsOrOpensTheStoreWhenCoinsAreShort()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "13", "17");
                    string covered = game.Do("show GridOnImage");
                    Assert.Contains("  ..........\n  .--------.\n", covered);
                    Assert.EndsWith("  ..........\n", covered);
                    string lifted = game.Do("tap GridOnImage/ImageTile(Clone)", "show", "show GridOnImage");
                    // Coins start at 200, so lifting one tile for 3 leaves 197.
                    Assert.Contains("Header/CoinText: 197\n", lifted);
                    // The lifted tile turns the first character of a row to '-', and that change
                    // is still there after leaving and reopening the word.
                    Assert.Contains("  -.........\n", lifted);
                    Assert.Contains("  -.........\n", game.Do("tap 02_Back", "wait 1", "swipe 13 17", "wait 1", "show GridOnImage"));
                }
                // With 2 coins, fewer than the 3 a tile costs, tapping a tile opens the store and
                // the coins stay at 2.
                run.SetSaved("Coins", "2");
                using (StartSession game = new StartSession(run))
                {
                    game.OpenWord("Pack3", "28", "78");
                    string store = game.Do("tap GridOnImage/ImageTile(Clone)", "show");
                    Assert.Contains("layer In-Apps", store);
                    Assert.Contains("Header/CoinText: 2\n", store);
                }
            }
        }

        [Fact]
        public void ADragTintsItsCellsAndTrailsParticlesUntilReleased()
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                using (StartSession game = new StartSession(run))
                {
                    game.Do("tap Pack3", "wait 1");
                    string held = game.Do("drag 13 15", "show Grid", "show particle_line(Clone)");
                    // While the drag is held, cells 13 to 15 show as '*' in row 1.
                    Assert.Contains("  ###***..##\n", held);
                    Assert.Contains("particle_line(Clone): active True", held);
                    string released = game.Do("release", "show particle_line(Clone)", "wait 1", "tap 02_Back", "wait 1", "show Grid");
                    // Release removes the particle trail, and after leaving the word the cells
                    // have lost their tint.
                    Assert.Contains("no active object particle_line(Clone)", released);
                    Assert.Contains("  ###.....##\n", released);
                }
            }
        }

        /// <summary>
        /// 768x1024 is 4:3 and 640x960 is 3:2; 720x1280 is the 16:9 case, and its x values of 107.5
        /// and 100.0 are the ones the other two move away from.
        /// </summary>
        [Theory]
        [InlineData("768x1024", "109.2", "101.5")]
        [InlineData("640x960", "108.5", "100.9")]
        [InlineData("720x1280", "107.5", "100.0")]
        public void TheHeaderAndTheTileRackMoveFor4To3And3To2ScreensOnly(string screen, string menuX, string rackX)
        {
            using (StartRun run = new StartRun())
            {
                run.TutorialDone();
                // The first Play argument sets the screen size; the commands after it open ACTOR
                // so that the rack is on screen.
                string shown = run.Play("--screen " + screen, "tap Pack3", "wait 1", "show 01_Menu", "swipe 13 17", "wait 1", "show _TBlocks");
                Assert.Contains("01_Menu: active True, position (" + menuX + ",", shown);
                Assert.Contains("_TBlocks: active True, position (" + rackX + ",", shown);
            }
        }
    }
}
