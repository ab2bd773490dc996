/*
 * Runs the paid hint actions of a picture crossword when notified: removing surplus option
 * letters, revealing single letters, revealing the whole answer, and solving the crossword.
 * Per-word hint state is kept twice, in static GS fields and in the current word's ImageData from
 * DetectionAndSwipe.currentPuzzle.WordList, and most changes are written to both and then saved
 * with GS.SavePlayerPrefabs. StartNewGame copies the saved word state into GS, and Start must set
 * noOfOptionTile before calling it. Letter and word reveals both go through RevealSpecificLetter,
 * which finds a matching option tile and hands it to MoveFromOption. MoveFromOption updates
 * curGL's answer arrays and the tile textures, and sets the shared isMoved flag that callers read
 * afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using Prime31;

namespace IxlaVel.Gaming.CrossWord
{
    public class HelpersBase : MonoBehaviour
{

    /// <summary>
    /// Game logic whose ShuffledLetter, ImageAnswer, Selected, TempName, TextureName and TextPos
    /// the hint actions read and write.
    /// </summary>
    public GameLogic curGL;
    #region HelperVariable
    /// <summary>
    /// EmptyTexture is put on option tiles that have been removed or moved, and RemoveLetter
    /// compares a tile's texture name against it to skip such tiles.
    /// </summary>
    public Texture EmptyTexture, BlankBorderTexture;
    /// <summary>
    /// Letter on the option tile that RemoveLetter is testing, taken from curGL.ShuffledLetter.
    /// </summary>
    private char randRemoveLetter;
    /// <summary>
    /// 1-based option tile number scanned by RemoveLetter and recorded in RemovedLatersNoArray when
    /// that tile is removed.
    /// </summary>
    private int randRemoveNo;
    /// <summary>
    /// Uppercase letter being revealed; RevealSpecificLetter sets it and MoveFromOption uses it for
    /// the answer slot and the texture path.
    /// </summary>
    private string randRevealLetter;
    /// <summary>
    /// Number of option tiles, T01..T13.
    /// </summary>
    private int noOfOptionTile;
    /// <summary>
    /// AvailRevelLetter with its space placeholders stripped, so its length is the number of answer
    /// letters not yet revealed.
    /// </summary>
    private string availRevelLetter1;

	//Text References
	public const string NO_MORE_REMOVE= "No More Incorrect Letters To Remove";
    /// <summary>
    /// The placeholder receives the number of letters the player asked to reveal.
    /// </summary>
    public const string NO_MORE_REVEAL= "{0} letter(s) are not available to reveal.";
    public float ExtraRevealAdd = 0.25f;
    #endregion
   
	#region MonoBehaviour Functions

    /// <summary>
    /// Registers this component for notifications whose names match the hint methods below.
    /// </summary>
    void Awake()
    {
        NotificationCentre.AddObserver(this, "StartNewGame");
        NotificationCentre.AddObserver(this, "RemoveLetter");
        NotificationCentre.AddObserver(this, "RevealLetter");
        NotificationCentre.AddObserver(this, "RevealWord");
        NotificationCentre.AddObserver(this, "SolveCrossword");
    }

    //-----Function for starting the new game.-----
    void Start()
    {
        // Set before StartNewGame runs, so a null RemovedLatersNoArray is allocated with one slot
        // per option tile.
        noOfOptionTile = GS.NO_OF_OPTION_BOX;
        StartNewGame();
    }

    /// <summary>
    /// Restores the current word's hint state into GS, or marks the pack complete and returns if
    /// the level counter is past the last level. Null arrays are allocated once and the same
    /// instance is stored in both GS and the word's ImageData. Later element writes through either
    /// reference therefore also land in the saved word.
    /// </summary>
    public void StartNewGame()
    {
        // For example, CurrentPackLevel 31 with TotalPackLevels 30 ends the pack here, and no word
        // state is loaded.
        if (GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum])
        {
            GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
            GS.SavePlayerPrefabs();
            return;
        }
        if (!string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters))
        {
            GS.RemovableLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters;
        }
        else
        {
            GS.RemovableLetters = string.Empty;
        }

        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray != null)
        {
            GS.RemovedLatersNoArray = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray;
        }
        else
        {
            // A new array is zero-filled, and zero never equals a 1-based tile number, so it reads
            // as "nothing removed yet".
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray = GS.RemovedLatersNoArray = new int[noOfOptionTile];
        }

        // Clears the running flag so that a hint left running on a previous word does not block
        // RemoveLetter on this one.
        GS.IsRemoveLetterRuning = false;

        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters > 0)
        {
            GS.RemovedLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters;
        }
        else
        {
            GS.RemovedLetters = 0;
        }

        if (!string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter))
        {
            GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter;
        }
        else
        {
            GS.AvailRevelLetter = string.Empty;
        }

        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile != null)
        {
            GS.RevealedTile = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile;
        }
        else
        {
            // Entry k-1 holds k once answer position k has been revealed, and zero means
            // unrevealed. The array has one slot per answer box.
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile = GS.RevealedTile = new int[GS.NO_OF_ANSWER_BOX];
        }


        if (!string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters))
        {
            GS.RevealbleLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters;
        }
        else
        {
            GS.RevealbleLetters = string.Empty;
        }

        GS.IsRevealLetterRuning = false;

        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters > 0)
        {
            GS.RevealedLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters;
        }
        else
        {
            GS.RevealedLetters = 0;
        }
    }
    #endregion

	#region RemoveLetter

	/// <summary>
	/// Blanks every option tile whose letter appears more often in RemovableLetters than in the
	/// answer, in a single paid use. RemovableLetters starts as the uppercased shuffled letters,
	/// and each removed tile's character is replaced by a space. Surplus copies of a letter are
	/// therefore removed from the lowest tile number up, until the remaining count equals the
	/// answer's count.
	/// </summary>
	IEnumerator RemoveLetter(ButtonEventArgs args)
	{
        DetectionAndSwipe.isHelperActive = true;
        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));

        if (GS.IsRemoveLetterRuning)
        {
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }
        // On the first use for a word, RemovableLetters is seeded from the shuffled option
        // letters, uppercased, so that its index i matches tile i+1.
        if (string.IsNullOrEmpty(GS.RemovableLetters))
        {
            GS.RemovableLetters = new string(curGL.ShuffledLetter).ToUpper();
        }

        if (string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters))
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters = new string(curGL.ShuffledLetter).ToUpper();
        }

        if (GS.PlayerSelection.Coins < GS.RequiredCoinForRemoveLetter)
        {
            NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "In-Apps", gameObject)));
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        // Refuses when no surplus tiles remain. Example: 13 tiles, an answer length of 8 and 5
        // already removed gives 0, so the alert is shown. ImageAnswer.Length here still counts any
        // spaces.
        if ((noOfOptionTile) - curGL.ImageAnswer.Length - GS.RemovedLetters < 1)
        {
            EtceteraAndroid.showAlert("Picture Crossword", NO_MORE_REMOVE, "OK");
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }
        // The running flag is set before the first yield, so a second RemoveLetter notification
        // arriving during the wait exits at the running check above.
        GS.IsRemoveLetterRuning = true;
        DetectionAndSwipe.isHelperActive = true;
        curGL.ResetAnswer();
        yield return new WaitForSeconds(0.5f);

        // The counter is incremented before it is tested, so tiles 1 through NO_OF_OPTION_BOX are
        // each examined once. A continue jumps straight to the while condition.
        randRemoveNo = 0;
        do
        {
            DetectionAndSwipe.isHelperActive = true;
            randRemoveNo++;

            if (randRemoveNo <= GS.NO_OF_OPTION_BOX)
            {
                bool isAlreadyRemoved = false;
                // Tiles already recorded as removed are skipped.
                foreach (int i in GS.RemovedLatersNoArray)
                {
                    if (randRemoveNo == i)
                    {
                        isAlreadyRemoved = true;
                        break;
                    }
                }
                if (isAlreadyRemoved)
                {
                    continue;
                }

                //---chech for already removed tile---
                if (GameObject.Find("_TGroup/_TBlocks/" + "T" + randRemoveNo.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.mainTexture.name == EmptyTexture.name)
                {
                    continue;
                }

                // ShuffledLetter is 0-based while tile numbers start at 1.
                randRemoveLetter = curGL.ShuffledLetter[randRemoveNo - 1];

                int inAnswer = 0;
                int inRemovableLetter = 0;

                // Counts are case-insensitive and ignore spaces in the answer.
                for (int i = 0; i < curGL.ImageAnswer.Replace(" ", string.Empty).Length; i++)
                {
                    if (randRemoveLetter.ToString().ToUpper() == curGL.ImageAnswer.Replace(" ", string.Empty).Substring(i, 1).ToUpper())
                    {
                        inAnswer++;
                    }
                }
                for (int i = 0; i < GS.RemovableLetters.Length; i++)
                {
                    if (randRemoveLetter.ToString().ToUpper() == GS.RemovableLetters.Substring(i, 1).ToUpper())
                    {
                        inRemovableLetter++;
                    }
                }

                // Keeps the tile when the answer needs at least as many copies as remain
                // removable. Example: answer CAT with two A tiles gives 1 < 2 at the first A, so
                // it is removed. At the second A the count is 1 >= 1, so it is kept.
                if (inAnswer >= inRemovableLetter)
                {
                    continue;
                }

                // The slot index is the number removed so far, so entries fill the array from the
                // front.
                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray[GS.RemovedLetters] = GS.RemovedLatersNoArray[GS.RemovedLetters] = randRemoveNo;
                GS.RemovedLetters++;
                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters++;
                // These two steps replace the character at index randRemoveNo-1 with a space while
                // keeping the string length, so indices stay aligned with tile numbers. Example:
                // CAXT with tile 3 becomes CA XT after the insert and CA T after the remove.
                GS.RemovableLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters = GS.RemovableLetters.Insert(randRemoveNo - 1, " ");
                GS.RemovableLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters = GS.RemovableLetters.Remove(randRemoveNo, 1);
                GameObject.Find("_TGroup/_TBlocks/" + "T" + randRemoveNo.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            }
        }
        while (randRemoveNo < GS.NO_OF_OPTION_BOX);

        DetectionAndSwipe.isHelperActive = false;

        // The cost is deducted once for the whole pass, however many tiles were removed.
        GS.PlayerSelection.Coins -= GS.RequiredCoinForRemoveLetter;

        curGL.TileInfo();
        
        GS.SavePlayerPrefabs();
        GS.IsRemoveLetterRuning = false;
    }
    #endregion

    #region Reveal Letter

    /// <summary>
    /// Reveals the 1-based answer position letterPosition, or returns at once if RevealedTile
    /// already records it. The reveal is recorded and saved before any tile moves. The loop then
    /// searches option tiles for the first one whose texture name, uppercased, equals the letter,
    /// and moves it with MoveFromOption. The loop repeats until a tile has moved.
    /// </summary>
    IEnumerator RevealSpecificLetter(int letterPosition)
    {
        foreach (int i in GS.RevealedTile)
        {
            if (letterPosition == i)
            {
                yield break;
            }
        }

        // RevealbleLetters holds the uppercased answer, so this is the correct letter for the
        // position.
        randRevealLetter = GS.RevealbleLetters.ToCharArray()[letterPosition - 1].ToString().ToUpper();

        GS.RevealedTile[letterPosition - 1] = letterPosition;

        DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[letterPosition - 1] = letterPosition;
        DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters++;
        GS.RevealedLetters++;
        GS.SavePlayerPrefabs();

        // Cleared here so that the loop below ends only after MoveFromOption sets it.
        isMoved = false;
        while (true)
        {
            for (int i = 1; i <= noOfOptionTile; i++)
            {
                string tileName = "T" + i.ToString().PadLeft(2, '0');
                for (int j = 0; j < GS.RevealbleLetters.Length; j++)
                {
                    if (curGL.Selected[j] == tileName)
                    {
                        break;
                    }
                }

                if (GameObject.Find("_TGroup/_TBlocks/" + tileName).GetComponent<Renderer>().material.mainTexture.name.ToUpper() == randRevealLetter)
                {
                    MoveFromOption(i, letterPosition);
                    break;
                }
            }

            if (isMoved)
            {
                break;
            }

            // When no option tile matched, curGL.ResetAnswer is called and the search is retried
            // after half a second. This loop has no other exit.
            curGL.ResetAnswer();
            yield return new WaitForSeconds(0.5f);
        }

        curGL.CheckYellowTile();
    }

    //-----Function for Revealing letter.-----
    IEnumerator RevealLetter(ButtonEventArgs args)
    {
        // args.Data holds the number of letters to reveal, and int.Parse throws a FormatException
        // if it is not an integer.
        DetectionAndSwipe.isHelperActive = true;
        isMoved = false;
        int lettersToReval = int.Parse(args.Data);
        curGL.ResetAnswer();

        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
        if (GS.IsRevealLetterRuning)
        {
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        // On the first reveal for a word, both strings are seeded from the uppercased answer and
        // stored in GS and in the word. If only GS is empty, they are restored from the word
        // instead.
        if (string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters)
            && string.IsNullOrEmpty(GS.RevealbleLetters))
        {
            GS.RevealbleLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters = curGL.ImageAnswer.ToUpper();
            GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = curGL.ImageAnswer.ToUpper();
        }
        else if (string.IsNullOrEmpty(GS.RevealbleLetters))
        {
            GS.RevealbleLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters;
            GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter;
        }
        availRevelLetter1 = GS.AvailRevelLetter.Replace(" ", string.Empty);
        DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter;

        // The reveal count is rebuilt from the nonzero entries of RevealedTile rather than taken
        // from the stored counter.
        GS.RevealedLetters = 0;
        foreach (int i in GS.RevealedTile)
        {
            if (i > 0)
            {
                GS.RevealedLetters++;
            }
        }
        DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters = GS.RevealedLetters;
        GS.SavePlayerPrefabs();

        // Refuses when fewer unrevealed letters remain than were requested, or when all are
        // revealed. Example: APPLE with 3 revealed leaves 2, so a request for 3 shows the alert
        // with 3.
        if (availRevelLetter1.Length < lettersToReval || GS.RevealedLetters >= curGL.ImageAnswer.Length)
        {
            EtceteraAndroid.showAlert("Picture Crossword", string.Format(NO_MORE_REVEAL, lettersToReval), "OK");
            NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        if (GS.PlayerSelection.Coins < GS.RequiredCoinForRevealLetter)
        {
            NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "In-Apps", gameObject)));
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        // Set before the wait, so a repeated RevealLetter notification exits at the running check.
        GS.IsRevealLetterRuning = true;
        yield return new WaitForSeconds(0.5f);

        // When the answer is longer than the request, positions are chosen at random. Otherwise
        // positions are taken in order from 1.
        if (curGL.ImageAnswer.Length > lettersToReval)
        {
            int rl = 0;
            while (rl < lettersToReval)
            {
                curGL.IsMoving = true;

                int randRevealNo;
                bool isAvailable;
                do
                {
                    // Unity's integer Random.Range excludes its maximum, so this picks from 1 to
                    // Length. Picks repeat until a position is neither revealed nor occupied in
                    // curGL.Selected.
                    randRevealNo = UnityEngine.Random.Range(1, GS.RevealbleLetters.Length + 1);
                    isAvailable = true;

                    foreach (int i in GS.RevealedTile)
                    {
                        if (randRevealNo == i)
                        {
                            isAvailable = false;
                            break;
                        }
                    }

                    if (isAvailable && curGL.Selected[randRevealNo - 1] != null)
                    {
                        isAvailable = false;
                    }
                }
                while (!isAvailable);

                yield return StartCoroutine(RevealSpecificLetter(randRevealNo));
                rl++;
            }
        }
        else
        {
            int letterPosition = 1;
            // The ordered branch stops after lettersToReval positions, or at the first answer
            // block already showing its correct letter.
            while (letterPosition < lettersToReval + 1
                && GameObject.Find("_ABlocks/A" + letterPosition.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.mainTexture.name.ToUpper()
                   != curGL.ImageAnswer.ToCharArray()[letterPosition - 1].ToString().ToUpper())
            {
                yield return StartCoroutine(RevealSpecificLetter(letterPosition));
                letterPosition++;
            }
        }

        curGL.IsMoving = false;
        // Coins are charged only if isMoved is true. RevealSpecificLetter leaves it set whenever a
        // call gets past the already-revealed check.
        if (isMoved)
        {
            GS.PlayerSelection.Coins -= GS.RequiredCoinForRevealLetter;

            curGL.TileInfo();

            GS.SavePlayerPrefabs();
        }

        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));

        yield return new WaitForSeconds(0.5f);
        GS.IsRevealLetterRuning = false;
        // TextPos counts the filled answer boxes. Once it reaches the answer length, the win check
        // is started.
        if (curGL.TextPos >= curGL.ImageAnswer.Length)
        {
            StartCoroutine(curGL.CheckWin());
        }
        DetectionAndSwipe.isHelperActive = false;
    }

    /// <summary>
    /// Set by MoveFromOption and read by RevealSpecificLetter and RevealLetter to know whether a
    /// tile actually moved.
    /// </summary>
    bool isMoved;
    /// <summary>
    /// Moves option tile number block into answer slot letterPosition. It records the move at index
    /// letterPosition-1 of curGL's TempName, Selected and TextureName arrays. The answer block gets
    /// the letter texture loaded from Resources and the option tile is blanked. TextPos is then
    /// advanced by one.
    /// </summary>
    void MoveFromOption(int block, int letterPosition)
    {
        curGL.TempName[letterPosition - 1] = ("A" + letterPosition.ToString().PadLeft(2, '0'));
        curGL.Selected[letterPosition - 1] = ("T" + block.ToString().PadLeft(2, '0'));
        curGL.TextureName[letterPosition - 1] = randRevealLetter;

        // Marks the position as revealed by replacing its character with a space, keeping the
        // length. Example: APPLE with position 2 becomes A PLE, and availRevelLetter1 becomes
        // APLE.
        GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter.Insert(letterPosition - 1, " ");
        GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter.Remove(letterPosition, 1);
        availRevelLetter1 = GS.AvailRevelLetter.Replace(" ", string.Empty);

        GameObject objA = GameObject.Find("_ABlocks/A" + letterPosition.ToString().PadLeft(2, '0'));
        objA.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + randRevealLetter) as Texture);
        objA.GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
        objA.GetComponent<Animation>().Play("AlphaAnswerScaleUp");

        GameObject objT = GameObject.Find("_TGroup/_TBlocks/" + "T" + block.ToString().PadLeft(2, '0'));
        objT.GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);

        curGL.TextPos = curGL.TextPos + 1;
        isMoved = true;
        curGL.CheckYellowTile();
    }
    #endregion

    #region Reveal Word

    /// <summary>
    /// Only Data values "1" and "-1" reveal anything; "-1" skips both the coin check and the
    /// charge. The reveal covers answer positions 1 through ImageAnswer.Length, and
    /// RevealSpecificLetter skips positions already revealed.
    /// </summary>
    IEnumerator RevealWord(ButtonEventArgs args)
    {
        DetectionAndSwipe.isHelperActive = true;
        string wordNo = args.Data;
        int revealStartPosition = -1;
        int revealEndPosition = -1;

        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
        if (string.IsNullOrEmpty(GS.RevealbleLetters))
        {
            GS.RevealbleLetters = curGL.ImageAnswer.ToUpper();
            GS.AvailRevelLetter = curGL.ImageAnswer.ToUpper();
        }
        // With too few coins and a paid request, the in-app popup is shown instead of revealing.
        if (GS.PlayerSelection.Coins < GS.RequiredCoinForRevealWord && wordNo != "-1")
        {
            NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "In-Apps", gameObject)));
            GS.SavePlayerPrefabs();
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        switch (wordNo)
        {
            case "1":
            case "-1":
                {
                    NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));

                    revealStartPosition = 1;
                    revealEndPosition = curGL.ImageAnswer.Length;
                    curGL.ResetAnswer();
                    yield return new WaitForSeconds(0.5f);
                    curGL.IsMoving = true;
                    int rw = revealStartPosition;
                    while (rw <= revealEndPosition)
                    {
                        yield return StartCoroutine(RevealSpecificLetter(rw));
                        rw++;
                    }
                    curGL.IsMoving = false;

                    break;
                }
        }
        // The word cost is charged after the reveals finish, for any Data other than "-1".
        if (wordNo != "-1")
        {
            GS.PlayerSelection.Coins -= GS.RequiredCoinForRevealWord;
            GS.SavePlayerPrefabs();
        }

        yield return new WaitForSeconds(0.5f);

        // The win check starts once every answer box is filled.
        if (curGL.TextPos >= curGL.ImageAnswer.Length)
        {
            StartCoroutine(curGL.CheckWin());
        }

        DetectionAndSwipe.isHelperActive = false;
    }

    #endregion

    #region Solve Crossword

    /// <summary>
    /// Data values "1" and "-1" solve the whole crossword, and "-1" skips both the coin check and
    /// the charge. Solving sets GridFormer.horC, verC and crossSolve, then marks the pack's
    /// crossword as revealed. It then starts SwapTheCam on the DetectionAndSwipe component of the
    /// SwipeObj object.
    /// </summary>
    IEnumerator SolveCrossword(ButtonEventArgs args)
    {
        DetectionAndSwipe.isHelperActive = true;

        string wordNo = args.Data;

        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));

        if (string.IsNullOrEmpty(GS.RevealbleLetters))
        {
            GS.RevealbleLetters = curGL.ImageAnswer.ToUpper();
            GS.AvailRevelLetter = curGL.ImageAnswer.ToUpper();
        }
        if (GS.PlayerSelection.Coins < GS.RequiredCoinForSolveCrossword && wordNo != "-1")
        {
            NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
            NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "In-Apps", gameObject)));
            GS.SavePlayerPrefabs();
            DetectionAndSwipe.isHelperActive = false;
            yield break;
        }

        switch (wordNo)
        {
            case "1":
            case "-1":
                {
                    NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));

                    if (wordNo != "-1")
                    {
                        GS.PlayerSelection.Coins -= GS.RequiredCoinForSolveCrossword;
                        GS.SavePlayerPrefabs();
                    }

                    GridFormer.horC = GridFormer.verC = 1;
                    GridFormer.crossSolve = true;

                    GS.PlayerSelection.isRevealPackCrossWord[GS.packNum] = true;

                    // The camera swap is started as its own coroutine and is not waited on, so
                    // this coroutine saves and ends right away.
                    StartCoroutine(GameObject.Find("SwipeObj").GetComponent<DetectionAndSwipe>().SwapTheCam(0));
                    GS.SavePlayerPrefabs();
                    yield break;
                }
        }
    }

    #endregion
} 
}
