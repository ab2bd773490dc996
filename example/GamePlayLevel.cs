/*
 * Builds the GamePlay level in code: a board world at x 0 for the main camera and a GUI world at x
 * 100 for the GUI camera, each filled with quads, texts and buttons from Build, and then links the
 * game's scripts (DetectionAndSwipe, GameLogic, GridFormer, LevelComplete, Helpers, MenuActions,
 * UILayOutCrossWord) to the objects they move and fill. Register hands the GamePlay builder to
 * Player under the level name. The helper methods make the two grid cell prefabs, the level
 * complete popup and the two GUI popups, and return or link what GamePlay passes on. The empty and
 * border textures are made once and given to the slots, tiles, GameLogic, Helpers and
 * LevelComplete, so every holder gets the same instance.
 */
using System.Collections.Generic;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Gaming.Engine;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The GamePlay level. The board world (grid, answer panel, lists, level complete popup) is seen
    /// by the main camera at x 0; the tiles, answer slots, header and popups by the GUI camera at
    /// x 100. Both cameras look along -z (turned 180 degrees), so world -x shows to the right, as
    /// the scripts lay out grid columns and answer slots towards -x.
    /// </summary>
    public static class GamePlayLevel
    {
        public static void Register()
        {
            // The string GamePlay is the key under which Player keeps this builder.
            Player.RegisterLevel("GamePlay", GamePlay);
        }

        /// <summary>
        /// Objects are made in the order their Start must run: the layout shifts the tile rack before
        /// DetectionAndSwipe records its place, SwipeColor sizes its grid array before
        /// DetectionAndSwipe builds the puzzle, which GridFormer and the Helpers then read.
        /// </summary>
        static void GamePlay()
        {
            Texture empty = Build.Blank("Empty");
            Texture border = Build.Blank("BlankBorder");
            Camera main = Build.Camera("MainCamera", "MainCamera", 0, 0, 14, true);
            // Both cameras use orthographic size 14 and the flipped pose, so the GUI world is laid
            // out like the board world, only 100 units further along x.
            Camera gui = Build.Camera("GUICamera", "GUICamera", 100, 0, 14, true);
            Particles particles = main.gameObject.AddComponent<Particles>();
            // AddComponent returns the new component, and its gameObject leads back to the prefab,
            // so the MeshRenderer lands on the particle_line prefab beside its ParticleSystem.
            Player.CreatePrefab("particle_line").AddComponent<ParticleSystem>().gameObject.AddComponent<MeshRenderer>();

            UILayOutCrossWord layout = new GameObject("UILayOut").AddComponent<UILayOutCrossWord>();
            SwipeColor swipeColor = new GameObject("SwipeColor").AddComponent<SwipeColor>();
            swipeColor.cam = main;
            // SwipeColor gets its own SwipeTint texture rather than the shared Empty one.
            swipeColor.EmptyTex = Build.Blank("SwipeTint");

            GameObject swipeObj = new GameObject("SwipeObj");
            DetectionAndSwipe swipe = swipeObj.AddComponent<DetectionAndSwipe>();
            // DetectionAndSwipe and GameLogic share the SwipeObj object.
            GameLogic logic = swipeObj.AddComponent<GameLogic>();

            // Board world: the grid window with its first child holding the grid.
            GameObject gridWindow = Build.Node("GridWindow", null, 0, 0);
            // GridHolder is made before anything else under GridWindow, so it is the window's
            // first child.
            GameObject gridHolder = Build.Node("GridHolder", gridWindow.transform, 0, 0);
            GameObject grid = Build.Node("Grid", gridHolder.transform, 0, 0);
            // The grey board behind the cells: it stops rays from reaching the turned-away answer
            // panel while the grid shows, and reads as a blocked cell.
            GameObject board = Build.Quad("GridBoard", gridHolder.transform, 0, 3, 16, 16, "Grey");
            // The flipped main camera sits at z 10 looking towards -z, so the Grid node at z 0 is
            // 10 away, this board at z -0.5 is 10.5 away and the answer panel at z -5 is 15 away:
            // the board lies between the cells and the panel.
            board.transform.localPosition = new Vector3(0, 3, -0.5f);
            board.tag = "Grey";
            board.AddComponent<BoxCollider>();
            GetPosition boardPosition = board.AddComponent<GetPosition>();
            // The board gets Row and Column -1, a position set apart from whatever the cells are
            // given.
            boardPosition.Row = -1;
            boardPosition.Column = -1;
            GridFormer former = grid.AddComponent<GridFormer>();
            // The board prefab is scaled 1.08 with z scale 0; the picture grid's prefab below uses
            // 1.33 with z scale 1.
            former.gridplane = GridPlane("gridplane", true);
            former.tempPos = new Vector3(4.86f, 6.86f, 0);
            former.m_cam = main;
            former.Grid = grid;
            for (int i = 1; i <= 14; i++)
            {
                // Fourteen empty text meshes, text1 to text14, sit at the world origin with no
                // parent.
                Build.Text("text" + i, null, 0, 0, string.Empty);
            }

            // Answer panel behind the grid, turned away until a word opens.
            GameObject answerWindow = Build.Node("AnswerRevealWindow", null, 0, 4.67f);
            // Node puts the panel at z 0, so its position is set again to move it to z -5, behind
            // the board.
            answerWindow.transform.localPosition = new Vector3(0, 4.67f, -5);
            answerWindow.transform.localEulerAngles = new Vector3(0, 180, 0);
            GameObject pivot = Build.Node("CentrePivot", answerWindow.transform, 0, 0);
            GameObject picture = Build.Quad("CentreImage", pivot.transform, 0, 0, 10.6f, 10.6f);
            TextMesh question = Build.Text("QuestionText", answerWindow.transform, 0, 0, string.Empty);
            GameObject imageGridObj = Build.Node("GridOnImage", answerWindow.transform, 5.985f, 5.985f);
            ImageGrid imageGrid = imageGridObj.AddComponent<ImageGrid>();
            // Both grids read clicks through the main camera, since both lie in the board world.
            imageGrid.gridplane = GridPlane("ImageTile", false);
            imageGrid.m_cam = main;

            GameObject gridHeader = Build.Node("GridWindowHeader", null, 0, 9.5f);
            GameObject gridBottom = Build.Node("GridWindowBottomScrollUp", null, 0, -4.3f);
            TextMesh wordStatus = Build.Text("Text_WordStatus", gridBottom.transform, 0, 0, string.Empty);
            Build.Quad("TopLine", null, 0, 8.2f, 18, 0.2f);
            Build.Quad("MASK1", null, 0, 9.19f, 18, 1);
            Build.Quad("MASK2", null, 0, -12, 18, 1);
            GameObject textMeshes = Build.Node("TextMeshes", null, 0, -7);
            GameObject across = Build.Node("HorizontalTextMeshes", textMeshes.transform, 4.5f, 0);
            GameObject down = Build.Node("VerticalTextMeshes", textMeshes.transform, -4.5f, 0);
            for (int i = 1; i <= 7; i++)
            {
                // Each line is 0.9 below the last: Across1 at local y -0.9 and Across7 at -6.3,
                // which under TextMeshes at y -7 is world y -7.9 to -13.3; Across at x 4.5 shows
                // on the left, Down at -4.5 on the right.
                Build.Text("Across" + i, across.transform, 0, -0.9f * i, string.Empty);
                Build.Text("Down" + i, down.transform, 0, -0.9f * i, string.Empty);
            }
            GameObject tutText = Build.Node("tutText", null, -18, 0);
            Build.Text("TutorialText", tutText.transform, 0, 0, "SWIPE THE WORD SHOWN BY THE HAND");
            GameObject hand = Build.Quad("Hand", null, 0, 0, 1, 1, "Hand");
            // At z 3 the hand is 7 from the main camera, nearer than the grid at 10, so it is
            // drawn over the cells.
            hand.transform.localPosition = new Vector3(0, 0, 3);

            // GUI world: header, answer slots, letter tiles.
            GameObject header = Build.Node("Header", null, 100, 12.5f);
            GameObject menuButton = Build.Quad("01_Menu", header.transform, 7.5f, 0, 1.8f, 1.8f, "Menu");
            menuButton.AddComponent<BoxCollider>();
            GameObject backButton = Build.Quad("02_Back", header.transform, 7.5f, 0, 1.8f, 1.8f, "Back");
            backButton.AddComponent<BoxCollider>();
            // Menu and Back share one spot; Back starts inactive, so only Menu shows at first.
            backButton.SetActive(false);
            TextMesh coins = Build.Text("CoinText", header.transform, -7, 0, string.Empty);
            TextMesh levelText = Build.Text("LevelText", header.transform, 2.5f, 0, string.Empty);
            TextMesh score = Build.Text("ScoreText", header.transform, -1, 0, string.Empty);
            // The answer header holds the hint bulb: above the screen (local y 12) while the grid
            // shows, in the header row (local y 9.5) while a word is open.
            GameObject answerHeader = Build.Node("AnswerWindowHeader", Build.Node("AnswerHeaderRoot", null, 100, 3.3f).transform, 0, 12);
            // The hint button is read through the GUI camera on the Base layer; its gameObject is
            // kept because HintBulb holds an object, not a Button.
            GameObject hint = Build.LabelledButton("Btn_Hint", answerHeader.transform, 5.2f, 0, 1.8f, 1.8f, "HINT", "Base", gui, Build.Event("PopupIn", "Helpers")).gameObject;

            // The answer slots ride on the bottom strip: below the tiles while the grid shows, under
            // the picture while a word is open.
            GameObject answerBottom = Build.Node("AnswerWindowBottomScrollUp", null, 100, -13.5f);
            GameObject answerRoot = Build.Node("AnswerRoot", answerBottom.transform, 0, 2.193f);
            GameObject groupAnswer = Build.Node("AnswerGroup", answerRoot.transform, 0, 0);
            // Scaling by 2.2 turns the 0.73 slot spacing into about 1.61 world units.
            groupAnswer.transform.localScale = new Vector3(2.2f, 2.2f, 1);
            GameObject aBlocks = Build.Node("_ABlocks", groupAnswer.transform, 0, 0);
            GameObject aBack = Build.Node("_ABack", groupAnswer.transform, 0, 0);
            for (int i = 1; i <= GS.NO_OF_ANSWER_BOX; i++)
            {
                // A01 is at local x -1.54, A02 at -2.27, A03 at -3.0, running towards -x, which
                // the flipped camera shows to the right.
                float x = -1.54f - (i - 1) * 0.73f;
                // Each slot is 0.65 wide against a spacing of 0.73, leaving a 0.08 gap; the "00"
                // format names them A01, A02 and on.
                GameObject slot = Build.Quad("A" + i.ToString("00"), aBlocks.transform, x, 0, 0.65f, 0.65f);
                slot.GetComponent<Renderer>().sharedMaterial.mainTexture = empty;
                slot.tag = "Alphabet";
                slot.AddComponent<BoxCollider>();
                slot.AddComponent<Animation>();
                GameObject back = Build.Quad("AB" + i.ToString("00"), aBack.transform, x, 0, 0.7f, 0.7f);
                // The back plate sits at z -0.1, further from the camera than its slot at z 0, and
                // is a little larger (0.7), so it frames the slot from behind.
                back.transform.localPosition = new Vector3(x, 0, -0.1f);
                back.GetComponent<Renderer>().sharedMaterial.mainTexture = empty;
            }

            GameObject tGroup = Build.Node("_TGroup", null, 100, -7);
            tGroup.transform.localScale = new Vector3(1.9f, 1.9f, 1);
            GameObject tBlocks = Build.Node("_TBlocks", tGroup.transform, 0, 0);
            for (int i = 1; i <= GS.NO_OF_OPTION_BOX; i++)
            {
                // Tiles 1 to 7 take columns 0 to 6 of the top row; from tile 8 the column restarts
                // at 0 on the bottom row.
                int column = i <= 7 ? i - 1 : i - 8;
                // x is 2.4 - 0.8 × column: T01 at 2.4, T07 at -2.4, T08 at 2.4 on the row at y
                // -0.9, all scaled 1.9 by the group.
                GameObject tile = Build.Quad("T" + i.ToString("00"), tBlocks.transform, 2.4f - 0.8f * column, i <= 7 ? 0 : -0.9f, 0.7f, 0.7f);
                tile.GetComponent<Renderer>().sharedMaterial.mainTexture = empty;
                tile.tag = "Alphabet";
                tile.AddComponent<BoxCollider>();
                tile.AddComponent<Animation>();
            }
            GameObject reset = Build.Quad("Reset", tGroup.transform, -2.4f, -0.9f, 0.7f, 0.7f, "Reset");
            // Reset carries the Alphabet tag like the tiles and slots.
            reset.tag = "Alphabet";
            reset.AddComponent<BoxCollider>();
            // The +5 text sits at local y 0.6, above the top tile row at y 0.
            GameObject plusCoins = Build.Text("PlusFiveCoins", tGroup.transform, 0, 0.6f, "+5").gameObject;

            swipe.GridWindow = gridWindow;
            swipe.AnswerRevealWindow = answerWindow;
            swipe.AnswerWindowBottomScrollUp = answerBottom;
            swipe.GridWindowBottomScrollUp = gridBottom;
            swipe.AnswerWindowHeader = answerHeader;
            swipe.GridWindowHeader = gridHeader;
            swipe.TGroup = tGroup;
            swipe.textTut = tutText;
            swipe.cam = main;
            swipe.Menuoff = menuButton;
            swipe.Backoff = backButton;
            // The same hand object is given to DetectionAndSwipe, GameLogic and GridFormer.
            swipe.Hand = hand;

            logic.BlankBorderTexture = border;
            logic.EmptyTexture = empty;
            logic.CentrePivot = pivot;
            logic.CentreImage = picture;
            logic.GroupAnswer = groupAnswer;
            logic.HintBulb = hint;
            // The slot materials go in the order SlotNormal, SlotNext.
            logic.AnswerTexture = new[] { new Material("SlotNormal"), new Material("SlotNext") };
            logic.PlusFiveCoins = plusCoins;
            logic.Hand = hand;
            logic.QuestionText = question;

            // GridFormer's own GridWindow link is the grid's header bar, which the level end sends
            // up and LevelComplete brings back; the board itself is found by name and only shrunk.
            former.GridWindow = gridHeader;
            former.TextMeshes = textMeshes;
            former.tutText = tutText;
            former.Hand = hand;
            // The word status text in the grid's bottom strip is what GridFormer gets as
            // DownOrAcross.
            former.DownOrAcross = wordStatus;
            former.TMScore1 = score;

            // The score text is shared: GridFormer keeps it as TMScore1 and the popup receives it
            // too.
            LevelComplete(former, gridWindow, gridHeader, textMeshes, main, empty, border, score);

            GameObject helpers = new GameObject("Helpers");
            Helpers helper = helpers.AddComponent<Helpers>();
            helper.curGL = logic;
            helper.EmptyTexture = empty;
            helper.BlankBorderTexture = border;

            GameObject actions = new GameObject("MenuActions");
            MenuActions menu = actions.AddComponent<MenuActions>();
            actions.AddComponent<InApps>();
            menu.GUICam = gui;
            menu.CoinText = coins;
            menu.LevelText = levelText;
            // LevelText and LevelText1 both point at the one level text.
            menu.LevelText1 = levelText;
            menu.btnVideoad_obj = Build.LabelledButton("Btn_Video", header.transform, -4, 0, 1.8f, 1.8f, "FREE COINS", "Base", gui, Build.Event("WatchVideoAd", string.Empty)).gameObject;
            menu.videoEnable = new Material("VideoEnable");
            menu.videoDisable = new Material("VideoDisable");
            menu.PHelpers = HelpersPopup(gui);
            menu.PGameComplete = GameCompletePopup(gui);
            // Popups also gives MenuActions its In-Apps and Setting popups on the GUI camera.
            MenuStore.Popups(menu, gui);

            GameObject sound = new GameObject("SoundController");
            sound.AddComponent<AudioSource>();
            // The sound list is the same five clips the menu levels use, in the same order.
            sound.AddComponent<SoundController>().SFXClips = MenuLevels.Sounds();

            layout.Menu = menuButton.transform;
            layout.Back = backButton.transform;
            layout.Coins1 = coins.transform;
            layout.Coins2 = score.transform;
            layout.HorizontalTextMeshes = across.transform;
            layout.VerticalTextMeshes = down.transform;
            layout.TGroup = tGroup.transform;
            // The layout is handed AnswerRoot, the unscaled parent of AnswerGroup, and the score
            // text as its second coins entry.
            layout.AnswerGroup = answerRoot.transform;
        }

        /// <summary>
        /// A grid cell prefab: a quad with a box collider and its row and column.
        /// </summary>
        static GameObject GridPlane(string name, bool board)
        {
            // Each prefab gets a material named after itself and a blank texture named UiTexTile
            // for the board cells or ImageTile for the picture cells.
            GameObject plane = Player.CreatePrefab(name);
            plane.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
            plane.GetComponent<Renderer>().sharedMaterial.mainTexture = Build.Blank(board ? "UiTexTile" : "ImageTile");
            plane.AddComponent<BoxCollider>();
            plane.AddComponent<GetPosition>();
            plane.transform.localScale = board ? new Vector3(1.08f, 1.08f, 0) : new Vector3(1.33f, 1.33f, 1);
            return plane;
        }

        /// <summary>
        /// The level complete popup in the board world, with its Continue button.
        /// </summary>
        static void LevelComplete(GridFormer former, GameObject gridWindow, GameObject gridHeader, GameObject textMeshes, Camera main, Texture empty, Texture border, TextMesh score)
        {
            GameObject popup = Build.Node("LevelCompelete", null, 0, 2);
            // At z 2 the popup is 8 from the main camera, nearer than the grid at 10, so it shows
            // in front of the board.
            popup.transform.localPosition = new Vector3(0, 2, 2);
            LevelComplete complete = popup.AddComponent<LevelComplete>();
            GameObject center = Build.Node("Center", popup.transform, 0, 0);
            complete.Center = center;
            complete.Header = Build.Node("Header", center.transform, 0, 5);
            complete.WinText = Build.Text("WinText", complete.Header.transform, 0, 0, string.Empty);
            complete.CoinObject = Build.Text("CoinObject", center.transform, 0, 2.5f, "COINS").gameObject;
            complete.RewardCoins = Build.Text("RewardCoins", center.transform, 0, 1.5f, "+100").gameObject;
            complete.AnswerTexture = Build.Node("AnswerTexture", center.transform, 0, 0);
            // Continue is read through the main camera on the LevelComplete layer and posts
            // NextPuzzle.
            complete.ContinueButton = Build.LabelledButton("Btn_Continue", center.transform, 0, -4, 4, 1.5f, "CONTINUE", "LevelComplete", main, Build.Event("NextPuzzle", string.Empty)).gameObject;
            complete.TMScore = Build.Text("LevelScore", center.transform, 0, -1.5f, string.Empty);
            complete.TMScore1 = score;
            complete.TMScore2 = Build.Text("TotalScore", center.transform, 0, -2.5f, string.Empty);
            complete.Menu = gridHeader;
            complete.TextMeshes = textMeshes;
            complete.GridWindow = gridWindow;
            complete.EmptyTexture = empty;
            complete.BlankBorderTexture = border;
            // The header, coins, reward, answer texture and Continue start hidden; Center,
            // LevelScore and TotalScore stay active.
            foreach (GameObject part in new[] { complete.Header, complete.CoinObject, complete.RewardCoins, complete.AnswerTexture, complete.ContinueButton })
            {
                part.SetActive(false);
            }
            GameObject blocks = Build.Node("ABlocks", popup.transform, 0, 0);
            GameObject backs = Build.Node("ABack", popup.transform, 0, 0);
            for (int i = 1; i <= 13; i++)
            {
                // x is 6 - i: _A01 at 5 and _A13 at -7, one unit apart with 0.9 quads; each block
                // and its back share a spot.
                Build.Quad("_A" + i.ToString("00"), blocks.transform, 6 - i, 0, 0.9f, 0.9f);
                Build.Quad("_AB" + i.ToString("00"), backs.transform, 6 - i, 0, 0.9f, 0.9f);
            }
            // GridFormer is given the popup, its reward coins text and its total score text.
            former.LevelCompleteObj = popup;
            former.LevelCompleteCoins = complete.RewardCoins;
            former.TMScore2 = complete.TMScore2;
        }

        /// <summary>
        /// The hints popup, above the screen until PopupIn Helpers brings it down to y 0.
        /// </summary>
        static GameObject HelpersPopup(Camera gui)
        {
            // The five buttons sit on the Helpers layer, two units apart from y 4 down to y -4;
            // each label ends with the cost read from GS.
            GameObject popup = Build.Node("PHelpers", null, 100, 20);
            Build.LabelledButton("Btn_RemoveLetter", popup.transform, 0, 4, 6, 1.6f, "REMOVE LETTERS " + GS.RequiredCoinForRemoveLetter, "Helpers", gui, Build.Event("RemoveLetter", "1"));
            Build.LabelledButton("Btn_RevealLetter", popup.transform, 0, 2, 6, 1.6f, "REVEAL A LETTER " + GS.RequiredCoinForRevealLetter, "Helpers", gui, Build.Event("RevealLetter", "1"));
            Build.LabelledButton("Btn_RevealWord", popup.transform, 0, 0, 6, 1.6f, "REVEAL THE WORD " + GS.RequiredCoinForRevealWord, "Helpers", gui, Build.Event("RevealWord", "1"));
            Build.LabelledButton("Btn_SolveCrossword", popup.transform, 0, -2, 6, 1.6f, "SOLVE THE CROSSWORD " + GS.RequiredCoinForSolveCrossword, "Helpers", gui, Build.Event("SolveCrossword", "1"));
            Build.LabelledButton("Btn_HelpersClose", popup.transform, 0, -4, 6, 1.6f, "CLOSE", "Helpers", gui, Build.Event("PopupOut", "Helpers"));
            return popup;
        }

        /// <summary>
        /// The game completed popup, far above the screen until PopupIn Game-Completed.
        /// </summary>
        static GameObject GameCompletePopup(Camera gui)
        {
            // Its one button, on the GameComplete layer, posts ChangeScene with MainMenu.
            GameObject popup = Build.Node("PGameComplete", null, 100, 50);
            Build.Text("GameCompletedText", popup.transform, 0, 2, "PACK COMPLETED");
            Build.LabelledButton("Btn_GameCompleteMenu", popup.transform, 0, -2, 6, 1.6f, "MAIN MENU", "GameComplete", gui, Build.Event("ChangeScene", "MainMenu"));
            return popup;
        }
    }
}
