/*
 * Runs the play screen of a letter-tile word puzzle: option tiles T01… show letters, answer slots
 * A01… receive the letters the player taps, and the spelled word is compared case-insensitively
 * with DetectionAndSwipe.swipedWord. StartNewGame loads the clue, sizes the per-word arrays,
 * restores saved state from the current word entry, fills the option row and places letters the
 * puzzle already gives. Update turns taps through the GUI camera into MoveToAnswer or TextureBack
 * coroutines, with IsMoving as the shared lock that blocks further taps until a coroutine or a
 * timer clears it. Once TextPos reaches the answer length, CheckWin either records the solve and
 * saves through GS.SavePlayerPrefabs, or tints the slots and sends letters back through
 * ResetAnswer. StartNewGame has to run before any tap is handled, because it sets answerArray,
 * Selected, TempName, TextureName and the position arrays that the other methods index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.Engine.IO;


public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// Put on the background AB slots that belong to the current word, while slots past the word
    /// get EmptyTexture.
    /// </summary>
    public Texture BlankBorderTexture;
    /// <summary>
    /// Marks a tile as empty. Update ignores taps on any collider whose main texture is this one,
    /// and HelpScreen compares its name to detect free slots.
    /// </summary>
    public Texture EmptyTexture;
    public GameObject camera1;
    public GameObject camera2;
    public GameObject CentrePivot;
    public GameObject CentreImage;
    public GameObject CentreImageComplete;
    public GameObject CentrePivotComplete;
    public GameObject CentreProgress;
    public GameObject GroupWrong;
    public GameObject GroupAnswer;
    /// <summary>
    /// Replaced in Start by the GridFormer on the "Grid" object. Its gridsize, crosscheck and
    /// tutText are used by StartNewGame and CheckWin.
    /// </summary>
    public GridFormer m_OGrid;
    DetectionAndSwipe dNs;
    public GameObject HintBulb;
    public Texture2D NoInternetTexture;
    /// <summary>
    /// CheckYellowTile puts element 0 on every background slot of the word, then element 1 on the
    /// first slot that is still empty, so it needs at least two entries.
    /// </summary>
    public Material[] AnswerTexture;

    /// <summary>
    /// Start and StartNewGame hide this object and park it at local y -0.55. AddCoins animates it
    /// from there.
    /// </summary>
    public GameObject PlusFiveCoins;
    /// <summary>
    /// Answer slot index that the HelpScreen demo fills next.
    /// </summary>
    int demoSlot;

    /// <summary>
    /// Set true when a complete answer is checked, and false when the answer is wrong.
    /// </summary>
    public static bool IsHelpReady = false;
    /// <summary>
    /// Takes the value of swipedWord at the end of StartNewGame.
    /// </summary>
    public static string TempAnswer = string.Empty;
    public bool IsBannerCall;
    [HideInInspector]
    public char[] ShuffledLetter = new char[GS.NO_OF_OPTION_BOX];
    /// <summary>
    /// Unshuffled letter pool: the answer letters first, then random A–Z filler up to
    /// NO_OF_OPTION_BOX.
    /// </summary>
    char[] letter = new char[GS.NO_OF_OPTION_BOX];

    [HideInInspector]
    public string ImageFirstWord, ImageSecondWord, ImageAnswer;

    [HideInInspector]
    public string[] Selected, TextureName, TempName;

    /// <summary>
    /// True while a winning CheckWin runs; Update drops every tap while it is set.
    /// </summary>
    public bool IsWin = false;
    /// <summary>
    /// Input lock. A tap sets it before starting a move, and MoveToAnswer, the ResetAnswerCall
    /// timers, CheckWin or HelpScreen clear it.
    /// </summary>
    public bool IsMoving = false;
    public bool IsTouch = false;

    Vector3 trBMoveGroupPosition;
    Vector3 trLPivotPosition;
    Vector3 trRPivotPosition;
    /// <summary>
    /// Start captures the centre pivot's layout in these two fields, and CheckWin puts it back
    /// after a solve.
    /// </summary>
    Vector3 trCPivotPosition;
    Vector3 trLeftImageScale;
    Vector3 trRightImageScale;
    Vector3 trLPivotScale;
    Vector3 trRPivotScale;
    Vector3 trCPivotScale;

    /// <summary>
    /// Pointer object that HelpScreen scales in and moves during the demo. CheckWin hides it while
    /// the tutorial is still running.
    /// </summary>
    public GameObject Hand;

    /// <summary>
    /// Characters of swipedWord, set by StartNewGame. Its length bounds most per-answer loops.
    /// </summary>
    char[] answerArray;

    public TextMesh QuestionText;

    Camera guiCam;

    RaycastHit touchHit;

    GameObject textureUI;

    Texture selectedAlphabet;
    Texture selectedAnswerAlphabet;
    string selectedAnswer;
    /// <summary>
    /// Permutation that maps option tile i to a position in letter. It is reset to identity before
    /// Shuffle runs, so an unshuffled row keeps the answer letters in T01.. order.
    /// </summary>
    int[] tileLetterIndex = new int[GS.NO_OF_OPTION_BOX];
    /// <summary>
    /// Start records the layout of every tile. MoveToAnswer and StartNewGame restore it because the
    /// move animations leave tiles scaled or offset.
    /// </summary>
    Vector3[] originalAlphabetPositions;
    Vector3[] originalAnswerAlphabetPositions;
    Vector3[] originalAlphabetScales;
    Vector3[] originalAnswerAlphabetScales;
    [HideInInspector]
    public int TextPos;

    public static string[] DivideAnswerArray;
    /// <summary>
    /// LoadImages sets both ImageFileName and CentreTexture from the current word entry.
    /// </summary>
    public static string ImageFileName;
    public static Texture2D CentreTexture;

    /// <summary>
    /// StartNewGame sizes these to the answer length. MoveToAnswer and HelpScreen use only element
    /// 0, while TextureBack uses the answer position, which must stay below that length.
    /// </summary>
    Vector3[] initialPosition;
    Vector3[] initialScale;
    Vector3[] targetPosition;
    Vector3[] targetScale;

    int randImageNo;

    RaycastHit hit;

    DetectionAndSwipe swipeDetector;

    float levelStartTime;

    // Use this for initialization

    void Awake()
    {
        // Registers this component with NotificationCentre under "ResetAnswer", the name of the
        // public method, so posting that notification can clear the answer row from other scripts.
        NotificationCentre.AddObserver(this, "ResetAnswer");
    }
    void Start()
    {
        // Looks up scene objects by name. If one is missing, Find returns null and the chained
        // GetComponent throws, so the names must match the scene.
        swipeDetector = GameObject.Find("SwipeObj").GetComponent<DetectionAndSwipe>();
        m_OGrid = GameObject.Find("Grid").GetComponent<GridFormer>();

        originalAlphabetPositions = new Vector3[GS.NO_OF_OPTION_BOX];
        originalAlphabetScales = new Vector3[GS.NO_OF_OPTION_BOX];
        originalAnswerAlphabetPositions = new Vector3[GS.NO_OF_ANSWER_BOX];
        originalAnswerAlphabetScales = new Vector3[GS.NO_OF_ANSWER_BOX];

        // Tile names are the index padded to two digits, so i = 3 looks up "T03". The recorded
        // positions and scales are what later restores go back to.
        for (int i = 1; i <= GS.NO_OF_OPTION_BOX; i++)
        {
            originalAlphabetPositions[i - 1] = GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localPosition;
            originalAlphabetScales[i - 1] = GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localScale;
        }
        // Answer slots A01.. are recorded the same way, up to NO_OF_ANSWER_BOX.
        for (int i = 1; i <= GS.NO_OF_ANSWER_BOX; i++)
        {
            originalAnswerAlphabetPositions[i - 1] = GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localPosition;
            originalAnswerAlphabetScales[i - 1] = GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localScale;
        }

        // Hides the coin popup at its start height of -0.55, where AddCoins expects to find it.
        PlusFiveCoins.GetComponent<Renderer>().enabled = false;
        PlusFiveCoins.transform.localPosition = new Vector3(PlusFiveCoins.transform.localPosition.x, -0.55f, PlusFiveCoins.transform.localPosition.z);

        // CentrePivot may be unassigned. Its layout is captured only when it is present.
        if (CentrePivot)
        {
            trCPivotPosition = CentrePivot.transform.localPosition;
            trCPivotScale = CentrePivot.transform.localScale;
        }
        guiCam = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
        textureUI = GameObject.Find("03_BGLaughGuess");
        IsBannerCall = false;
        if (textureUI)
        {
            textureUI.active = false;
        }

        // Starts by name the endless bulb pulse. It runs for as long as this component is alive.
        StartCoroutine("HintGlow");

    }

    void Update()
    {
         // Taps are handled only once the tutorial is finished and the active layer is "Base".
         if (GS.PlayerSelection.IsShowHelp == false || GameEngine.CurrentLayer != "Base")
            return;
        

        // Acts on the release of the primary button. A move in progress or an active helper in
        // DetectionAndSwipe blocks it.
        if (!Input.GetMouseButtonUp(0) || IsMoving || DetectionAndSwipe.isHelperActive)
            return;

        // Casts from the GUI camera through the pointer. If nothing is hit, the tap is ignored.
        if (!Physics.Raycast(guiCam.ScreenPointToRay(Input.mousePosition), out touchHit))
            return;
        
        // Once a win is underway every tap is ignored. A tap on any collider whose texture is
        // EmptyTexture is also ignored, whether it is a tile or a button.
        if (IsWin == true || touchHit.collider.GetComponent<Renderer>().material.GetTexture("_MainTex") == EmptyTexture)
            return;

        // IsMoving is set before ResetAnswer runs. The ResetAnswerCall timer that ResetAnswer
        // starts clears it 0.8 s later.
        if (touchHit.collider.name == "Reset" && touchHit.collider.tag == "Alphabet" && !IsMoving)
        {
            IsMoving = true;
            ResetAnswer();
        }

        // The menu button works only while DetectionAndSwipe.isReady is false.
        if (touchHit.collider.name == "01_Menu" && !IsMoving && !DetectionAndSwipe.isReady)
        {
            NotificationCentre.PostNotification(new Notification(this, "ChangeScene", new ButtonEventArgs(this, "MainMenu", gameObject)));
        }

        if (touchHit.collider.name == "02_Back" && !IsMoving)
        {
            swipeDetector.backButton();
        }

        // For an option tile, the tile's texture name is used to load the same-named texture from
        // the AnswerAlphabet folder. Each letter therefore needs a matching texture in both
        // folders. IsMoving is set before MoveToAnswer starts so a second tap cannot begin another
        // move.
        if (touchHit.collider.name.StartsWith("T") && touchHit.collider.tag == "Alphabet" && !IsMoving && !GS.IsRevealLetterRuning)
        {
            selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + touchHit.collider.GetComponent<Renderer>().material.GetTexture("_MainTex").name) as Texture;
            IsMoving = true;
            StartCoroutine(MoveToAnswer());
        }
        else
        {
            // Any tap that does not start a move clears the pending selection, including a tap on
            // an answer slot.
            selectedAlphabet = EmptyTexture;
        }

        // For an answer slot, the reverse lookup loads the Alphabet texture that will go back onto
        // the option tile.
        if (touchHit.collider.name.StartsWith("A") && touchHit.collider.tag == "Alphabet" && !IsMoving && !GS.IsRevealLetterRuning)
        {
            selectedAnswerAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/" + touchHit.collider.GetComponent<Renderer>().material.GetTexture("_MainTex").name) as Texture;

            // Finds the answer position whose letter sits in the tapped slot by matching the slot
            // name stored in TempName.
            for (int i = 0; i < answerArray.Length; i++)
            {
                if (touchHit.collider.name == TempName[i])
                {
                    // A position filled by a reveal (GS.RevealedTile > 0) cannot be sent back, so
                    // the search stops there.
                    if (GS.RevealedTile[i] > 0) 
                    {
                        i++;
                        break;         
                    }

                    // revealedSwipe has a '_' wherever the player must supply the letter. Only
                    // those positions can be returned.
                    char[] RevealedAnswer = new char[answerArray.Length];
                    RevealedAnswer = DetectionAndSwipe.revealedSwipe.ToCharArray();

                    if (RevealedAnswer[i] == '_')
                    {
                        IsMoving = true;
                        // TextPos drops right away, before the animation ends, so the next
                        // placement counts from the right place.
                        TextPos--;
                        // TextureBack moves the letter back to the option tile recorded in
                        // Selected[i]. ResetAnswerCallOne releases input 0.3 s later.
                        StartCoroutine(TextureBack(touchHit.collider.name, Selected[i], selectedAnswerAlphabet.name, i, 0.0f));
                        StartCoroutine("ResetAnswerCallOne");
                        break;
                    }
                }
            }
        }
        else
        {
            selectedAnswerAlphabet = EmptyTexture;
        }
    }

    IEnumerator ResetAnswerCall()
    {
        // Releases the input lock taken by ResetAnswer after its returning letters have had time
        // to animate.
        yield return new WaitForSeconds(0.8f);
        IsMoving = false;
    }

    IEnumerator ResetAnswerCallOne()
    {
        // Shorter unlock used after a single letter is sent back.
        yield return new WaitForSeconds(0.3f);
        IsMoving = false;
    }

    /// <summary>
    /// Sends back every letter the player placed. A position is skipped when its slot is empty,
    /// when it was revealed (RevealedTile &gt; 0), or when revealedSwipe gives its letter. For
    /// "CAT" with revealedSwipe "C__" and A in A02, only position 1 is returned and TextPos drops
    /// from 2 to 1. TextPos never goes below zero here, and all TextureBack calls start together
    /// with no delay.
    /// </summary>
    public void ResetAnswer()
    {
        char[] RevealedAnswer = new char[answerArray.Length];
        RevealedAnswer = DetectionAndSwipe.revealedSwipe.ToCharArray();

        for (int i = 0; i < answerArray.Length; i++)
        {
            if (GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex") != EmptyTexture)
            {
                // Revealed letters stay in place and keep their count in TextPos.
                if (GS.RevealedTile[i] > 0) continue;
                IsMoving = true;
                if (RevealedAnswer[i] == '_')
                {

                    if (TextPos > 0)
                        TextPos--;

                    StartCoroutine(TextureBack("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0'), Selected[i], TextureName[i], i, 0.0f));
                }
            }
        }

        // Queues the 0.8 s unlock. IsMoving was set only if some slot had a letter, so in the
        // empty case the call just clears it again.
        StartCoroutine("ResetAnswerCall");
    }



    // Total Tip Information
    public void TileInfo()
    {
        // Nothing is saved while a win is being processed. The winning CheckWin calls this method
        // itself after it clears IsWin.
        if (IsWin)
            return;
        string AddAnswer = "";
        string AddTile = "";
        string blockTextureName = string.Empty;

        GameObject ObjectA;
        for (int i = 0; i < GS.NO_OF_ANSWER_BOX; i++)
        {
            ObjectA = GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0'));
            blockTextureName = ObjectA.GetComponent<Renderer>().material.mainTexture.name;
            if (blockTextureName.Length > 1)
            {
                AddAnswer += "_";
            }
            else
            {
                AddAnswer += blockTextureName;
            }
        }
        for (int i = 0; i < GS.NO_OF_OPTION_BOX; i++)
        {
            ObjectA = GameObject.Find("_TGroup/_TBlocks/T" + (i + 1).ToString().PadLeft(2, '0'));
            blockTextureName = ObjectA.GetComponent<Renderer>().material.mainTexture.name;
            if (blockTextureName.Length > 1)
            {
                AddTile += "_";
            }
            else
            {
                AddTile += blockTextureName;
            }
        }

        // Records the current puzzle as this pack's unanswered level and writes player data, so a
        // restart returns to it.
        GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = DetectionAndSwipe.currentPuzzle;
        GS.SavePlayerPrefabs();
    }


    /// <summary>
    /// Places the tapped option tile (touchHit) into the first free answer position. i and m
    /// advance together, so position i lands in slot A(i+1): with Selected = {"T03", null, …} the
    /// letter goes to A02. If no position is free, the loop runs out and only the cleanup below
    /// happens.
    /// </summary>
    public IEnumerator MoveToAnswer()
    {
        int m = 0;
        for (int i = 0; i < answerArray.Length;)
        {
            if (m < DetectionAndSwipe.swipedWord.Length|| m >= GS.NO_OF_ANSWER_BOX)
            {
                if (Selected[i] == null)
                {


                    NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", 3));

                    GameObject ObjectA;


                    ObjectA = GameObject.Find("_ABlocks/A" + (m + 1).ToString().PadLeft(2, '0'));

                   

                    // Element 0 keeps the tapped tile's transform so the tile can be snapped back
                    // after its scale-down animation.
                    initialPosition[0] = touchHit.collider.transform.position;
                    initialScale[0] = touchHit.collider.transform.localScale;

                    targetPosition[0] = ObjectA.transform.position;
                    targetScale[0] = ObjectA.transform.localScale;

                    // Filled slots get this tint, and CheckWin restores the same tint after a
                    // check.
                    ObjectA.GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                    ObjectA.GetComponent<Renderer>().material.SetTexture("_MainTex", selectedAlphabet);



                    // The tile's shrink and the slot's grow play at the same time.
                    touchHit.collider.GetComponent<Animation>().Play("AlphaScaleDown");
                    ObjectA.GetComponent<Animation>().Play("AlphaAnswerScaleUp");



                    // TextureBack later reverses the move from this bookkeeping: the slot name,
                    // the source tile name and the letter's texture name.
                    TempName[i] = "A" + (m + 1).ToString().PadLeft(2, '0');
                    Selected[i] = touchHit.collider.name;
                    TextureName[i] = selectedAlphabet.name;
                    i++;


                    selectedAlphabet = EmptyTexture;

                    // After 0.16 s the source tile is emptied and returned to its original
                    // transform, so it can be reused when a letter comes back.
                    yield return new WaitForSeconds(0.16f);

                    touchHit.collider.GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);

                    touchHit.collider.gameObject.transform.position = initialPosition[0];
                    touchHit.collider.gameObject.transform.localScale = initialScale[0];

                    // Once the last slot is filled, waits 0.25 s and then waits for CheckWin to
                    // finish before releasing input.
                    TextPos++;
                    if (TextPos >= answerArray.Length)
                    {
                        yield return new WaitForSeconds(0.25f);
                        yield return StartCoroutine(CheckWin());
                    }
                    IsMoving = false;
                    break; }
                else
                {
                    i++;
                }
                }
            m++;

        }
        // Runs after every call, placed or not. It releases input, refreshes the highlighted slot,
        // resets tileLetterIndex to identity and restores every tile's recorded layout.
        IsMoving = false;
        CheckYellowTile();

        for (int i = 1; i <= GS.NO_OF_OPTION_BOX; i++)
        {
            tileLetterIndex[i - 1] = i - 1;

            GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localPosition = originalAlphabetPositions[i - 1];
            GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localScale = originalAlphabetScales[i - 1];

        }

        for (int i = 1; i <= GS.NO_OF_ANSWER_BOX; i++)
        {
            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localPosition = originalAnswerAlphabetPositions[i - 1];
            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localScale = originalAnswerAlphabetScales[i - 1];
        }
    }

    /// <summary>
    /// Moves a letter from answer slot currentName back to option tile targetName. The slot
    /// shrinks, and after 0.16 s the tile gets the Alphabet texture named targetTextureName and
    /// grows. After another 0.16 s the slot is emptied and restored, and Selected and TextureName
    /// at currentIndex are cleared so that position counts as free again. TextPos is left to the
    /// caller. waitTime delays the start, and the shown callers pass 0.
    /// </summary>
    public IEnumerator TextureBack(string currentName, string targetName, string targetTextureName, int currentIndex, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", 2));

        GameObject g = GameObject.Find(currentName);
        GameObject t = GameObject.Find(targetName);

        // currentIndex must be below the answer length, because StartNewGame sizes these arrays to
        // it.
        initialPosition[currentIndex] = g.transform.position;
        initialScale[currentIndex] = g.transform.localScale;

        targetPosition[currentIndex] = t.transform.position;
        targetScale[currentIndex] = t.transform.localScale;


        g.GetComponent<Animation>()["RotateZ"].speed = 2.25f;
        g.GetComponent<Animation>().Play("AlphaAnswerScaleDown");

        yield return new WaitForSeconds(0.16f);

        // Option tiles use the Alphabet folder, while answer slots use AnswerAlphabet.
        t.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/" + targetTextureName) as Texture);
        t.GetComponent<Animation>().Play("AlphaScaleUp");


        yield return new WaitForSeconds(0.16f);
        g.GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
        selectedAnswerAlphabet = EmptyTexture;

        g.transform.position = initialPosition[currentIndex];
        g.transform.localScale = initialScale[currentIndex];
        // A null here is how MoveToAnswer finds the free position.
        Selected[currentIndex] = null;
        TextureName[currentIndex] = null;

        CheckYellowTile();
    }

    /// <summary>
    /// Highlights the first empty answer slot. Every background slot of the word goes back to
    /// AnswerTexture[0], then the first slot whose letter texture name is longer than one
    /// character, which is what an empty slot carries, gets AnswerTexture[1]. The early return
    /// keeps it to one slot. For "CAT" with only C placed, AB02 is highlighted.
    /// </summary>
    public void CheckYellowTile()
    {
        for (int j = 0; j < answerArray.Length; j++)
        {
            GameObject b = GameObject.Find("_ABack/AB" + (j + 1).ToString().PadLeft(2, '0'));
            b.GetComponent<Renderer>().material = AnswerTexture[0];

        }

        for (int m = 0; m < answerArray.Length; m++)
        {
            GameObject ObjectA = GameObject.Find("_ABlocks/A" + (m + 1).ToString().PadLeft(2, '0'));
            string display = ObjectA.GetComponent<Renderer>().material.mainTexture.name;
            if (display.Length > 1)
            {
                GameObject b = GameObject.Find("AB" + (m + 1).ToString().PadLeft(2, '0'));
                b.GetComponent<Renderer>().material = AnswerTexture[1];
                return;
            }

        }

      
    }

    IEnumerator HintGlow()
    {
        // The original scale is read once so the pulses do not grow on each cycle.
        Vector3 oriScale = HintBulb.transform.localScale;
        // Two 1.25× pulses of 0.15 s each, then a 5 s rest, giving one cycle of 0.15 + 0.2 + 0.15
        // + 5 = 5.5 s.
        while (true)
        {
            iTween.ScaleTo(HintBulb, iTween.Hash("name", "bulb", "isLocal", true, "x", oriScale.x * 1.25f, "y", oriScale.y * 1.25f, "time", 0.15f));
            yield return new WaitForSeconds(0.15f);

            iTween.ScaleTo(HintBulb, iTween.Hash("name", "bulb", "isLocal", true, "x", oriScale.x, "y", oriScale.y, "time", 0.15f));
            yield return new WaitForSeconds(0.2f);

            iTween.ScaleTo(HintBulb, iTween.Hash("name", "bulb", "isLocal", true, "x", oriScale.x * 1.25f, "y", oriScale.y * 1.25f, "time", 0.15f));
            yield return new WaitForSeconds(0.15f);

            iTween.ScaleTo(HintBulb, iTween.Hash("name", "bulb", "isLocal", true, "x", oriScale.x, "y", oriScale.y, "time", 0.15f));
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Checks the filled answer row. Swiping stays locked until the end, and nothing is checked
    /// until TextPos reaches the length of ImageAnswer.
    /// </summary>
    public IEnumerator CheckWin()
    {
        swipeDetector.isMoving = true;
        DetectionAndSwipe.tileReady = true;

        if (TextPos >= ImageAnswer.Length)
        {
            IsHelpReady = true;
			// Builds the player's word from the texture names of slots A01..An, which are single
			// letters, and tints those slots while they are checked.
			for (int i = 1; i <= ImageAnswer.Length; i++)
	
            {
                selectedAnswer += GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex").name;
                GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.000f, 0.745f, 0.698f,1.0f);
            }

            // The comparison ignores case. A match solves the word, and any other result takes the
            // wrong-answer branch.
            if (selectedAnswer.ToLower() == DetectionAndSwipe.swipedWord.ToLower())
            {
                // HelpScreen starts CheckWin without waiting for it, so a second run can arrive
                // here. This guard keeps the solve from being counted twice.
                if (IsWin)
                    yield break;

                NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", 1));

                IsWin = true;

                // Credits the solve, then after 0.6 s returns the slots to their normal tint and
                // advances this pack's level counter.
                GS.PlayerSelection.HighScore++;

                yield return new WaitForSeconds(0.6f);
                for(int z = 1; z <= ImageAnswer.Length;z++)
                    
                {
                   selectedAnswer += GameObject.Find("A" + z.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex").name;
                   GameObject.Find("A" + z.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                }
                GS.PlayerSelection.tempPackLevel[GS.packNum] ++;

                // Passes the solved word to the grid and closes both popups, then swaps the camera
                // and clears the hint counters for the next word.
                StartCoroutine(m_OGrid.crosscheck(ImageAnswer));

                NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Helpers", gameObject)));
                NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this,"In-Apps",gameObject)));

                StartCoroutine(swipeDetector.SwapTheCam(0));
               
				GS.RemovedLetters = 0;
                GS.RevealedLetters = 0;
                
                // During the tutorial, GridFormer.directonOf decides which of the two tutorial
                // words was solved. The matching flag is set and saved, so a restart resumes
                // between them.
                if (GS.PlayerSelection.IsShowHelp == false)
                {
					if(GridFormer.directonOf == true )
                        {
                             
                            GridFormer.hoCo = true;
                            GS.PlayerSelection.IsFirstWordHelp = GridFormer.hoCo;
                        }        
						else
                        {
                             
                             GridFormer.veCo = true;
                             GS.PlayerSelection.IsSecondWordHelp = GridFormer.veCo;
                        }
					
					
					DetectionAndSwipe.tileReady = true;
                        TextPos = 0;
                        GS.SavePlayerPrefabs();
                   
                    // With both tutorial words solved, the tutorial ends. The layer returns to
                    // "Base", IsShowHelp turns on, and the message slides in after 2 s and out 3 s
                    // later.
                    if (GridFormer.hoCo == true && GridFormer.veCo == true)
                    {
                        GameEngine.CurrentLayer = "Base";
                        GS.PlayerSelection.IsShowHelp = true;
                        m_OGrid.tutText.GetComponentInChildren<TextMesh>().text = "NOW YOU ARE \n READY.. \n LETS PLAY..!!";
                       
                        yield return new WaitForSeconds(2.0f);

                        iTween.MoveTo(m_OGrid.tutText, iTween.Hash("x", 0.025f, "isLocal", true, "time", 1.0f));
                        yield return new WaitForSeconds(3.0f);

                        iTween.MoveTo(m_OGrid.tutText, iTween.Hash("x", -18.0f, "isLocal", true, "time", 1.0f));
                    }
                }
               

                if (GS.PlayerSelection.IsShowHelp == false)
                {
                    Hand.GetComponentInChildren<Renderer>().enabled = false;
                }
                IsMoving = false;
                GS.SavePlayerPrefabs();

                // Puts the centre pivot back to the layout captured in Start.
                CentrePivot.transform.localScale = trCPivotScale;
                CentrePivot.transform.localPosition = trCPivotPosition;


                // IsWin stays set until this point to block taps. TileInfo then saves progress,
                // which it would skip while IsWin was true.
                yield return new WaitForSeconds(0.25f);

                IsWin = false;
                TileInfo();
            }

            else
            {
                // Wrong answer. Input is locked and IsHelpReady cleared before the letters are
                // shown in a different tint.
                IsMoving = true;
                IsHelpReady = false;
                if (TextPos >= answerArray.Length)
                {
                    // i is the slot number and j counts tinted slots. For "CAT", i runs 1 to 3, j
                    // reaches 4 and the loop ends, so only the word's slots are tinted. The i < 11
                    // test lets i go past A10 only when more slots are needed.
                    for (int i = 1, j = 1; j <= answerArray.Length; i++)
                    {
                        if (i > DetectionAndSwipe.swipedWord.Length && i < 11)
                        {
                            continue;
                        }
                        else
                        {
                            selectedAnswer += GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex").name;
                            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.945f, 0.274f, 0.031f);
                            j++;
                        }
                    }
                }
                NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", 3));
                // After 0.5 s the slots get their normal tint back, using the same i/j walk.
                yield return new WaitForSeconds(0.5f);
                if (TextPos >= answerArray.Length)
                {
                    for (int i = 1, j = 1; j <= answerArray.Length; i++)
                    {
                        if (i > DetectionAndSwipe.swipedWord.Length && i < 11)
                        {
                            continue;
                        }
                        else
                        {
                            selectedAnswer += GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex").name;
                            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                            j++;
                        }
                    }
                }
                // ResetAnswer also starts its own 0.8 s unlock, which releases IsMoving again
                // later.
                ResetAnswer();
                // Input stays locked until TextureBack has put the letters back (two 0.16 s
                // steps), so a tap cannot send a returning letter back a second time.
                yield return new WaitForSeconds(0.4f);
                IsWin = false;
                IsMoving = false;
            }
            // Cleared after every full check, winning or not, so the next check starts from an
            // empty string.
            selectedAnswer = string.Empty;
        }
        swipeDetector.isMoving = false;


    }

    IEnumerator AddCoins()
    {
        // Over 0.5 s the popup rises from -0.55 to local y 0 and fades its alpha to 0. The coins
        // are credited 0.1 s in.
        iTween.MoveTo(PlusFiveCoins, iTween.Hash("isLocal", true, "y", 0, "time", 0.5f));
        iTween.ColorTo(PlusFiveCoins, iTween.Hash("a", 0, "time", 0.5f));
        yield return new WaitForSeconds(0.1f);
        GS.PlayerSelection.Coins += GS.AwardsCoin;

        yield return new WaitForSeconds(0.4f);
        // Hides the popup and puts it back at -0.55 so the next award plays from the same start.
        PlusFiveCoins.GetComponent<Renderer>().enabled = false;
        PlusFiveCoins.transform.localPosition = new Vector3(PlusFiveCoins.transform.localPosition.x, -0.55f, PlusFiveCoins.transform.localPosition.z);
    }

    public void GameCompleted()
    {
        NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "Game-Completed", gameObject)));
    }

    /// <summary>
    /// Sets the clue for the current word: ImageAnswer comes from swipedWord, and ImageFileName
    /// from the word entry at currentWordIndex for this pack.
    /// </summary>
    private void LoadImages()
    {
        ImageAnswer = DetectionAndSwipe.swipedWord;
        Debug.Log(ImageAnswer + " " + GS.packNum);

            ImageFileName = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].Filename;

        // When packNum is not 3 and at least NO_OF_PACKS, the image is read from disk. Lower pack
        // numbers use a built-in image with no question text, and pack 3 shows the file name as
        // wrapped clue text.
        if (GS.packNum != 3)
        {

            if (GS.packNum >= GS.NO_OF_PACKS)
            {
                
                // Folder numbers are one-based, so packNum 5 reads from "Packs/6/". The .jpg file
                // is tried first, and otherwise the same name with .png is loaded.
                string packFolder = File.DataPath() + "Packs/" + (GS.packNum + 1) + "/";
                ImageFileName += ".jpg";
                string fileandPath = packFolder + ImageFileName;

                if (System.IO.File.Exists(fileandPath))
                    CentreTexture = Image.LoadTextrure(packFolder, ImageFileName);
                else
                {
                    ImageFileName = ImageFileName.Replace(".jpg", ".png");
                    CentreTexture = Image.LoadTextrure(packFolder, ImageFileName);
                }
            }
            else
            {
                CentreTexture = Resources.Load("_Models/UI/GamePlay/Textures/GPImages/" + ImageFileName) as Texture2D;

                QuestionText.text = string.Empty;
            }
        }
        else
        {
            string[] words = ImageFileName.Split(' ');

            string clueText = string.Empty;
            int LineNo = 1;

            // Wraps the clue at 19 characters per line, counted over the whole text so far. "THE
            // QUICK BROWN FOX JUMPS" reaches 20 characters after FOX, and JUMPS would bring it
            // past 19, so JUMPS starts line two with a limit of 38.
            foreach (string word in words)
            {
                if (clueText.Length + word.Length > (LineNo * 19))
                {
                    clueText += '\n';
                    LineNo += 1;
                }

                clueText += word;

                clueText += " ";


            }
            CentreTexture = Resources.Load("_Models/UI/GamePlay/Textures/GPImages/" + ImageFileName) as Texture2D;
            QuestionText.text = clueText;
        }
        

        // Every branch ends by putting CentreTexture onto the centre image.
        CentreImage.GetComponent<Renderer>().material.SetTexture("_MainTex", CentreTexture);
    }


    /// <summary>
    /// Sets up the board for the current word. The order matters: clue and arrays first, then saved
    /// state, then answer slots, the option row, and finally the letters the puzzle gives or hints
    /// revealed earlier. It ends with 2.04 s of waits before IsWin is cleared, so callers that wait
    /// on it resume only after that.
    /// </summary>
    public IEnumerator StartNewGame()
    {

        LoadImages();

        PlusFiveCoins.GetComponent<Renderer>().enabled = false;
        PlusFiveCoins.transform.localPosition = new Vector3(PlusFiveCoins.transform.localPosition.x, -0.55f, PlusFiveCoins.transform.localPosition.z);
        answerArray = DetectionAndSwipe.swipedWord.ToCharArray();
        // Default pool for the reveal hint. Saved state may replace it further down.
        GS.AvailRevelLetter = new string(answerArray).ToUpper();

        TempName = new string[answerArray.Length];
        Selected = new string[answerArray.Length];
        TextureName = new string[answerArray.Length];

        initialPosition = new Vector3[0];
        initialScale = new Vector3[0];
        targetPosition = new Vector3[0];
        targetScale = new Vector3[0];

        // Sized to the answer length because TextureBack indexes these arrays by answer position.
        initialPosition = new Vector3[answerArray.Length];
        initialScale = new Vector3[answerArray.Length];
        targetPosition = new Vector3[answerArray.Length];
        targetScale = new Vector3[answerArray.Length];

        selectedAnswer = string.Empty;

        // Fresh gridsize × gridsize hover map, all false, and 15 cleared reveal flags. A saved
        // word entry may replace either one further down.
        GS.GridSelectedHoverTiles = new List<List<bool>>();
        GS.ReVealedAlready = new bool[15];
        for (int i = 0; i < m_OGrid.gridsize; i++)
        {
            GS.GridSelectedHoverTiles.Add(new List<bool>());
            for (int j = 0; j < m_OGrid.gridsize; j++)
            {
                GS.GridSelectedHoverTiles[i].Add(false);
            }
        }

        for (int j = 0; j < 15; j++)
        {
            GS.ReVealedAlready[j] = false;
        }

        NotificationCentre.PostNotification(new Notification(this, "PopupOut", new ButtonEventArgs(this, "Level-Completed", gameObject)));

        if (GS.PlayerSelection.IsShowHelp)
        {
            GameEngine.CurrentLayer = "Base";
        }

        // With the pack's level count past its total and levels downloaded, the pack is marked
        // complete and saved. The completion popup is shown and the coroutine stops before any
        // tile is set up.
        if (GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum] && GS.PlayerSelection.IsLevelDownload == true)
        {
            
            GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;

            GS.SavePlayerPrefabs();
            GameCompleted();
            yield break;

        }



        // Resets the tile permutation to identity and restores every tile's recorded layout before
        // new letters are assigned.
        for (int i = 1; i <= GS.NO_OF_OPTION_BOX; i++)
        {
            tileLetterIndex[i - 1] = i - 1;
            GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localPosition = originalAlphabetPositions[i - 1];
            GameObject.Find("T" + i.ToString().PadLeft(2, '0')).transform.localScale = originalAlphabetScales[i - 1];
        }
        for (int i = 1; i <= GS.NO_OF_ANSWER_BOX; i++)
        {
            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localPosition = originalAnswerAlphabetPositions[i - 1];
            GameObject.Find("A" + i.ToString().PadLeft(2, '0')).transform.localScale = originalAnswerAlphabetScales[i - 1];
        }

        // Restores the word's saved per-position arrays, or starts empty ones of the answer
        // length. A restored array is the entry's own object, so later writes to TempName,
        // Selected or TextureName change the saved entry as well.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TempName != null)
        {
            TempName = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TempName;
        }
        else
        {
            TempName = new string[answerArray.Length];
        }

        // During the tutorial, the progress flags for the two tutorial words are reloaded from
        // player data.
        if (!GS.PlayerSelection.IsShowHelp)
        {
            GridFormer.hoCo = GS.PlayerSelection.IsFirstWordHelp;
            GridFormer.veCo = GS.PlayerSelection.IsSecondWordHelp;
        }


        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].Selected != null)
        {
            Selected = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].Selected;
        }
        else
        {
            Selected = new string[answerArray.Length];
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TextureName != null)
        {
            TextureName = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TextureName;
        }
        else
        {
            TextureName = new string[answerArray.Length];
        }

        // A saved count of zero or less starts TextPos at zero.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TextPos > 0)
        {
            TextPos = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].TextPos;
        }
        else
        {
            TextPos = 0;
        }

        // When the entry has no array, one new array is stored in both the entry and GS. Both
        // names then refer to the same array, so a reveal written through one shows in the other.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile != null)
        {
            GS.RevealedTile = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile = GS.RevealedTile = new int[GS.NO_OF_ANSWER_BOX];
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray != null)
        {
            GS.RemovedLatersNoArray = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLatersNoArray = GS.RemovedLatersNoArray = new int[GS.NO_OF_OPTION_BOX];
        }
        // The string fields are restored only when they differ from an empty string. Otherwise
        // both sides are set to empty, and the defaults further down fill them.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters != string.Empty)
        {
            GS.RemovableLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters = GS.RemovableLetters = string.Empty;
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters != string.Empty)
        {
            GS.RevealbleLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters = GS.RevealbleLetters = string.Empty;
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters != 0)
        {
            GS.RevealedLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters = GS.RevealedLetters = 0;
        }

        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters != 0)
        {
            GS.RemovedLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovedLetters = GS.RemovedLetters = 0;
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter != string.Empty)
        {
            GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter;
        }
        else
        {
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter = string.Empty;
        }
        // The saved hover map replaces the fresh one only when it has rows.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles != null && DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles.Count > 0)
        {
            GS.GridSelectedHoverTiles = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles;
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].ReVealedAlready != null)
        {
            GS.ReVealedAlready = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].ReVealedAlready;
        }

        NotificationCentre.PostNotification(new Notification(this, "GridFormNew"));

        // Centres the answer row on word length as x = (3.0 − (5 − length) × 0.73 / 2) × scale.
        // Length 5 gives 3.0, length 3 gives 2.27 and length 7 gives 3.73, and words of 10 letters
        // or more shift another 0.5.
        GroupAnswer.transform.localPosition = new Vector3(3.0f- (5 - DetectionAndSwipe.swipedWord.Length)*(0.73f) / 2.0f,0f,0f) * GroupAnswer.transform.localScale.x;

        if (DetectionAndSwipe.swipedWord.Length >= 10)
        {
            GroupAnswer.transform.localPosition = new Vector3(GroupAnswer.transform.localPosition.x + 0.5f,GroupAnswer.transform.localPosition.y,GroupAnswer.transform.localPosition.z);
        }

        // Slots inside the word get an empty letter and a bordered background. Slots past it are
        // blank on both layers. The word's letters are copied into letter at the same time.
        int k = 0; int j1 = 0;
        for (int i = 0; i < GS.NO_OF_ANSWER_BOX; i++)
        {
            if (j1 >= answerArray.Length || ((i >= DetectionAndSwipe.swipedWord.Length) && i < GS.NO_OF_ANSWER_BOX))
            {
                GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2,'0')).GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                GameObject.Find("_ABack/AB" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                continue;
            }
            else
            {
                letter[j1] = answerArray[j1];

                j1++;
                
                GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                GameObject.Find("_ABack/AB" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", BlankBorderTexture);
            }
        }

        for (int i = answerArray.Length; i < GS.NO_OF_OPTION_BOX; i++)
        {
            // Random.Range with integer bounds excludes the maximum, so 'A' to 'Z' + 1 gives every
            // letter from A to Z as filler.
            letter[i] = (char)UnityEngine.Random.Range('A', 'Z' + 1);
        }
        // The row is shuffled only after the tutorial. Unshuffled tiles keep answer letter i on
        // T(i+1), which HelpScreen and the tutorial reveal branch depend on.
        if (GS.PlayerSelection.IsShowHelp)
            Shuffle(tileLetterIndex);

        // The first visit builds the row through the permutation and stores it. Later visits reuse
        // the stored string, so the layout survives a restart.
        if (string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTileForUnanswerdLevel))
        {
            for (int i = 0; i < GS.NO_OF_OPTION_BOX; i++)
            {
                ShuffledLetter[i] = letter[tileLetterIndex[i]];
            }
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTileForUnanswerdLevel = new string(ShuffledLetter).ToUpper();
        }

        else
        {
            ShuffledLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTileForUnanswerdLevel.ToUpper().ToCharArray();
        }
        GS.SavePlayerPrefabs();

        // Shows saved answer letters again, where '_' marks a position still empty.
        if (!string.IsNullOrEmpty(DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTilesForAnswer))
        {
            for (int i = 0; i < DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTilesForAnswer.Length; i++)
            {
                if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTilesForAnswer.ToCharArray()[i] != '_')
                {
                    GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].StoredTilesForAnswer.ToCharArray()[i]) as Texture);
                }
            }
        }

        // A tile shows its letter unless the letter is '_'. A non-empty RemovableLetters is read
        // per tile, and a space at a tile's index means the letter was removed, so the tile is
        // blanked.
        for (int i = 0; i < GS.NO_OF_OPTION_BOX; i++)
        {
            GameObject g = GameObject.Find("_TGroup/_TBlocks/T" + (i + 1).ToString().PadLeft(2, '0'));
            if (ShuffledLetter[i] != '_')
            {
                g.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/Alphabet/" + ShuffledLetter[i]) as Texture);
                if ((DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters.Length > 0) && (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters.ToCharArray()[i] == ' '))
                {
                    g.GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                }
                
            }
                
            else
            {
                g.GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                
            }
        }

        GS.RevealedLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters;
        // RemovableLetters defaults to the full tile row. The reveal pools default to the
        // uppercase answer, and AvailRevelLetter is written back to the entry.
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters.Length <= 0)
        {
            GS.RemovableLetters = new string(ShuffledLetter).ToUpper();
        }
        else
        {
            GS.RemovableLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RemovableLetters;
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters.Length > 0)
        {

            GS.RevealbleLetters = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealbleLetters;
        }
        else
        {
            GS.RevealbleLetters = ImageAnswer.ToUpper();
        }
        if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter.Length > 0)
        {
            GS.AvailRevelLetter = DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter;
        }
        else
        {
            GS.AvailRevelLetter = ImageAnswer.ToUpper();
            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter;
        }
        // revealedSwipe has letters the puzzle gives and '_' for open positions. The loops index
        // it for every answer slot, so it needs at least NO_OF_ANSWER_BOX characters.
        char[] RevealedAnswer = DetectionAndSwipe.revealedSwipe.ToCharArray();
        // Each given letter is shown in its slot, and the option tile it came from is emptied and
        // recorded in Selected. Here the tile is found by matching its texture name to the letter,
        // because the row may be shuffled. If no tile matches, the slot shows the letter but no
        // counter changes.
        if (GS.PlayerSelection.IsShowHelp)
        {
            for (int i = 0; i < GS.NO_OF_ANSWER_BOX; i++)
            {
                bool isGivenLetter = false;
                if (RevealedAnswer[i] != '_')
                {
                    isGivenLetter = true;
                    GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                    GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture);

                    selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture;

                    TempName[i] = "A" + (i + 1).ToString().PadLeft(2, '0');
                    for (int m = 1; m <= GS.NO_OF_OPTION_BOX; m++)
                    {

                        if (GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.GetTexture("_MainTex").name == RevealedAnswer[i].ToString())
                        {
                            Selected[i] = GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().name;
                            GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                            // Marks the position revealed in both records, with 1 in the entry and
                            // i + 1 in GS. Both are greater than zero, which is the test Update
                            // and ResetAnswer use to keep a letter in place.
                            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] = 1;
                            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters++;
                            GS.RevealedLetters++;
                            GS.RevealedTile[i] = i + 1;
                            // Blanks position i in the revealable pool so the reveal hint cannot
                            // pick it again. For "CAT" with C given, "CAT" becomes " AT".
                            char[] revealable = GS.RevealbleLetters.ToCharArray();
                            revealable[i] = ' ';
                            GS.RevealbleLetters = string.Empty;
                            foreach (char ch in revealable)
                            {
                                GS.RevealbleLetters += ch;
                            }
                            GS.AvailRevelLetter = GS.RevealbleLetters;
                            TextPos++;
                            GS.SavePlayerPrefabs();
                            break;
                        }
                    }
                    TextureName[i] = selectedAlphabet.name;

                }
                // Positions revealed by a hint on an earlier visit, but not given by the puzzle,
                // are placed again from ImageAnswer[i] with the same bookkeeping.
                if (i < DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter.Length)
                {
                    if (isGivenLetter == false && DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] > 0)
                    {
                        if (RevealedAnswer[i] == '_')
                        {
                            RevealedAnswer[i] = ImageAnswer.ToCharArray()[i];
                        }
                        GS.SavePlayerPrefabs();
                        GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                        GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture);

                        selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture;

                        TempName[i] = "A" + (i + 1).ToString().PadLeft(2, '0');
                        for (int m = 1; m <= GS.NO_OF_OPTION_BOX; m++)
                        {

                            if (GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.GetTexture("_MainTex").name == RevealedAnswer[i].ToString())
                            {
                                Selected[i] = GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().name;
                                GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] = 1;
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters++;
                                GS.RevealedLetters++;
                                GS.RevealedTile[i] = i + 1;
                                char[] revealable = GS.RevealbleLetters.ToCharArray();
                                revealable[i] = ' ';
                                GS.RevealbleLetters = string.Empty;
                                foreach (char ch in revealable)
                                {
                                    GS.RevealbleLetters += ch;
                                }
                                GS.AvailRevelLetter = GS.RevealbleLetters;
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter;
                                TextPos++;
                                GS.SavePlayerPrefabs();
                                break;
                            }
                        }
                        TextureName[i] = selectedAlphabet.name;
                    }
                }
                CheckYellowTile();
            }
        }
        else
        {
            // Tutorial version of the same restore. The row is unshuffled, so the letter for
            // position i comes straight from tile T(i+1) with no name search.
            for (int i = 0; i < GS.NO_OF_ANSWER_BOX; i++)
            {
                bool isGivenLetter = false;
                if (RevealedAnswer[i] != '_')
                {
                    isGivenLetter = true;
                    GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                    GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture);
                    selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture;
                    TempName[i] = "A" + (i + 1).ToString().PadLeft(2, '0');
                    for (int m = 1; m <= GS.NO_OF_OPTION_BOX; m++)
                    {
                        if (m == i+1) 
                        {
                            Selected[i] = GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().name;
                            GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] = 1;
                            DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters++;
                            GS.RevealedLetters++;
                            GS.RevealedTile[i] = i + 1;
                            char[] revealable = GS.RevealbleLetters.ToCharArray();
                            revealable[i] = ' ';
                            GS.RevealbleLetters = string.Empty;
                            foreach (char ch in revealable)
                            {
                                GS.RevealbleLetters += ch;
                            }
                            GS.AvailRevelLetter = GS.RevealbleLetters;
                            TextPos++;
                            GS.SavePlayerPrefabs();
                            break;
                        }
                    }
                    TextureName[i] = selectedAlphabet.name;

                }

                if (i < DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter.Length)
                {
                    if (isGivenLetter == false && DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] > 0)
                    {
                        if (RevealedAnswer[i] == '_')
                        {
                            RevealedAnswer[i] = ImageAnswer.ToCharArray()[i];
                        }
                        GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.color = new Color(0.172f, 0.18f, 0.18f);
                        GameObject.Find("_ABlocks/A" + (i + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture);
                        selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet/" + RevealedAnswer[i]) as Texture;
                        TempName[i] = "A" + (i + 1).ToString().PadLeft(2, '0');
                        for (int m = 1; m <= GS.NO_OF_OPTION_BOX; m++)
                        {
                            if (m == i + 1) 
                            {
                                Selected[i] = GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().name;
                                GameObject.Find("T" + m.ToString().PadLeft(2, '0')).GetComponent<Collider>().GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedTile[i] = 1;
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].RevealedLetters++;
                                GS.RevealedLetters++;
                                GS.RevealedTile[i] = i + 1;
                                char[] revealable = GS.RevealbleLetters.ToCharArray();
                                revealable[i] = ' ';
                                GS.RevealbleLetters = string.Empty;
                                foreach (char ch in revealable)
                                {
                                    GS.RevealbleLetters += ch;
                                }
                                GS.AvailRevelLetter = GS.RevealbleLetters;
                                DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].AvailRevelLetter = GS.AvailRevelLetter;
                                TextPos++;
                                GS.SavePlayerPrefabs();
                                break;
                            }
                        }
                        TextureName[i] = selectedAlphabet.name;
                    }
                }
                CheckYellowTile();
            }
        }

			
		
		    // Holds the coroutine for 0.5 s and then 1.54 s before clearing IsWin and recording
		    // TempAnswer.
		    yield return new WaitForSeconds(0.5f);
        



        yield return new WaitForSeconds(1.54f);

        IsWin = false;
        TempAnswer = DetectionAndSwipe.swipedWord;
    }

    /// <summary>
    /// Tutorial demo. The hand scales in below T01, then every 0.3 s the next empty slot is filled
    /// by sliding tile T(demoSlot+1) into slot A(demoSlot+1) with a grey letter texture. The loop
    /// ends when a CheckWin run sets IsWin. It depends on the unshuffled row, where tile i+1 holds
    /// answer letter i.
    /// </summary>
    public IEnumerator HelpScreen()
    {
        demoSlot = 0;
        IsWin = false;
        yield return new WaitForSeconds(0.8f);
        Hand.transform.localScale = new Vector3(0f, 0f, 0f);
        Hand.transform.position = GameObject.Find("T01").transform.position + new Vector3(0f, -0.75f, 0.25f);
        Hand.GetComponentInChildren<Renderer>().enabled = true;
        iTween.ScaleTo(Hand, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f));
        yield return new WaitForSeconds(0.52f);
        // IsMoving is set on every pass, so the player cannot tap during the demo. It is released
        // only after the win.
        while (!IsWin)
        {
            IsMoving = true;
            GameObject ObjectA = GameObject.Find("_ABlocks/A" + (demoSlot + 1).ToString().PadLeft(2, '0'));
            // A filled slot moves demoSlot on without placing anything. ObjectA still points at
            // the filled slot, so the test below fails, and the next pass looks at the following
            // slot.
            if (ObjectA.GetComponent<Renderer>().material.mainTexture.name != EmptyTexture.name)
            {
                demoSlot += 1;
            }


            if (demoSlot < answerArray.Length && ObjectA.GetComponent<Renderer>().material.mainTexture.name == EmptyTexture.name)
            {

                // Loads from the AnswerAlphabet_GREY folder, using the same texture name as the
                // source tile.
                selectedAlphabet = Resources.Load("_Models/UI/GamePlay/Textures/AnswerAlphabet_GREY/" + GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.GetTexture("_MainTex").name) as Texture;

                initialPosition[0] = GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).transform.position;
                initialScale[0] = GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).transform.localScale;

                targetPosition[0] = ObjectA.transform.position;
                targetScale[0] = ObjectA.transform.localScale;

                iTween.MoveTo(Hand, iTween.Hash("name", "movetoAnswer", "x", initialPosition[0].x, "y", initialPosition[0].y - 0.75f, "time", 0.2f));
                yield return new WaitForSeconds(0.2f);
                NotificationCentre.PostNotification(new Notification(this, "AudioPlaySFX", 3));
                // The tile itself moves and scales onto the slot over 0.1 s. After 0.15 s it is
                // emptied and snapped back to its recorded transform.
                iTween.MoveTo(GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')), iTween.Hash("name", "movetoAnswer", "x", targetPosition[0].x, "y", targetPosition[0].y, "time", 0.1f));
                iTween.ScaleTo(GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')), iTween.Hash("name", "movetoAnswer", "scale", targetScale[0], "time", 0.1f));
                yield return new WaitForSeconds(0.15f);

                GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).GetComponent<Renderer>().material.SetTexture("_MainTex", EmptyTexture);

                GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).transform.position = initialPosition[0];
                GameObject.Find("T" + (demoSlot + 1).ToString().PadLeft(2, '0')).transform.localScale = initialScale[0];

                ObjectA.GetComponent<Renderer>().material.SetTexture("_MainTex", selectedAlphabet);
                selectedAlphabet = EmptyTexture;

                demoSlot += 1;
                TextPos++;

                // CheckWin is started without waiting. It acts only once TextPos reaches the
                // answer length, and a matching word sets IsWin, which ends the loop.
                StartCoroutine(CheckWin());

            }
            yield return new WaitForSeconds(0.3f);
        }
        if (IsWin)
        {
            IsMoving = false;
        }
    }

		/// <summary>
		/// Swaps each element with one chosen at random from the whole array. Random.Range with
		/// integer bounds excludes the maximum, so the index stays between 0 and Length − 1. Every
		/// value is kept exactly once, so an identity input stays a permutation: {0,1,2} with picks
		/// 2, 1, 0 gives {2,1,0}, then {2,1,0}, then {0,1,2}.
		/// </summary>
		private void Shuffle(int[] ints ) 
		{
				int temp;
				for (int i = 0; i < ints.Length; i++) 
				{
						temp = ints [i];
                        int random = UnityEngine.Random.Range(0, ints.Length);
						ints [i] = ints [random];
						ints [random] = temp;
				}
		}
}
