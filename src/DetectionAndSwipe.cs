/*
 * Turns mouse presses and drags on the crossword grid into word selections, then flips the grid
 * and answer windows with iTween to show an answer view, and flips them back on request. Update
 * raycasts each frame unless a helper is shown or an animation is running. A press on a tile under
 * the object named "Grid" records the start cell, dragging tracks the last cell, and release hands
 * a straight swipe to GetSwipeDir. GetSwipeDir picks a direction string and calls GetListOfBoxes
 * to find the word at the start cell, and may start SwapTheCam(1). ReturnAnimation, started by
 * backButton or SwapTheCam(0), reverses the flip using the same direction string, while
 * StartNewPuzzle picks the puzzle from the GS lists and rebuilds the grid through GridFormer.
 */
using UnityEngine;
using System.Collections;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Gaming.Engine;

/// <summary>
/// Static fields are shared with other classes, and isMoving blocks input and new flips while any
/// flip or return animation runs.
/// </summary>
public class DetectionAndSwipe : MonoBehaviour
{
    /// <summary>
    /// Set false when SwapTheCam(1) starts the forward flip and true when backButton starts the
    /// return.
    /// </summary>
    public static bool tileReady = false; 
    public GameObject lastobj;
    public GameObject GridWindow;
    public GameObject AnswerRevealWindow;
    public GameObject AnswerWindowBottomScrollUp;
    public GameObject GridWindowBottomScrollUp;
    public GameObject AnswerWindowHeader;
    public GameObject GridWindowHeader;
    public GameObject TGroup;
    public GameObject textTut;
    /// <summary>
    /// While true, Update skips raycasting and backButton returns at once.
    /// </summary>
    public static bool isHelperActive = false;
    /// <summary>
    /// True for 0.5 seconds after each backButton, through WaitTime.
    /// </summary>
    public static bool isReady = false;
    /// <summary>
    /// Set when the drag leaves both the start row and the start column; a release then ignores the
    /// swipe until the next press clears it.
    /// </summary>
    public static bool isInvalid = false;
    /// <summary>
    /// Set true once the forward flip in SwapTheCam has reached its final angles.
    /// </summary>
    public bool isreturn;
    public bool camreturnedback;
    /// <summary>
    /// Row of the tile pressed at swipe start; SwapTheCam resets it and StrtCInd to -1 after the
    /// forward flip.
    /// </summary>
    public int StrtRInd;
    /// <summary>
    /// Copy of swipedWord taken when SwapTheCam(0) starts the return.
    /// </summary>
    public string teobereavealed;
    public int StrtCInd;
    /// <summary>
    /// Gates whether a press on the grid may start a swipe; cleared during the forward flip and set
    /// again at the end of ReturnAnimation.
    /// </summary>
    public static bool isGridActive = true;
    /// <summary>
    /// Row of the latest grid tile under the pointer while the button is held or at release.
    /// </summary>
    public int LastRInd;
    public int LastCInd;
    public Camera cam;
    /// <summary>
    /// One of "toptobottom", "righttoleft", "bottomtoup" or "lefttoright", set by GetSwipeDir; it
    /// chooses the rotation axis and sign in SwapTheCam and ReturnAnimation and is cleared by
    /// StartNewPuzzle.
    /// </summary>
    private string directionfinder;
    public Vector3 GridConstantpos;
    public Vector3 ImageConstantpos;
    /// <summary>
    /// True for a swipe along one row, false for one along a column; GetListOfBoxes matches it
    /// against each word's IsHorizontal.
    /// </summary>
    public bool Direction;
    GetPosition m_oG;
    /// <summary>
    /// Puzzle in play, chosen by StartNewPuzzle; GetListOfBoxes scans its WordList.
    /// </summary>
    public static PuzzleData currentPuzzle;
    /// <summary>
    /// Set only when a press lands on a grid tile while isGridActive is true, and a release needs
    /// it before calling GetSwipeDir.
    /// </summary>
    private bool isSwipeStart = false;
    /// <summary>
    /// One slot per pack, sized from AllPacksNames.Count when the class is initialized;
    /// GetListOfBoxes stores the matched word's position in WordList at GS.packNum.
    /// </summary>
    public static int[] currentWordIndex = new int[GS.PlayerSelection.AllPacksNames.Count];
    private GameLogic m_og;
    /// <summary>
    /// Answer of the word matched by GetListOfBoxes, empty when a swipe starts, and null after
    /// backButton.
    /// </summary>
    public static string swipedWord;
    /// <summary>
    /// Letters from GridFormer.SwipeRevealed along the matched word, padded with '_' up to
    /// GS.NO_OF_ANSWER_BOX characters.
    /// </summary>
    public static string revealedSwipe;
    /// <summary>
    /// True while a flip or return animation runs; AnswerScrollUp, GridScrollUp and ReturnAnimation
    /// clear it.
    /// </summary>
    public bool isMoving = false;
    GridFormer m_Ogr;
    /// <summary>
    /// Cleared by waitSomeTime 2.2 seconds after a return when help mode is off.
    /// </summary>
    public static bool checkT = false;
    public ImageGrid imageGrid;
    public GameObject Menuoff, Backoff, Hand;
    /// <summary>
    /// Set to " Across" or " Down" for each word GetListOfBoxes examines whose orientation matches
    /// the swipe.
    /// </summary>
    public static string downAndAcrossString;
    /// <summary>
    /// TGroup's local position captured in Start before it is lowered by one unit; SwapTheCam moves
    /// TGroup back here and ReturnAnimation lowers it again.
    /// </summary>
    Vector3 originalTBlockPosition;
    /// <summary>
    /// Last tile tagged "UnBlock" under the pointer; GetSwipeDir opens the answer view only if this
    /// differs from the start cell.
    /// </summary>
    private int tempLastR, tempLastC;
    /// <summary>
    /// First cell of the matched word, passed to GridFormer.DownAndAcross together with
    /// isHorizontalWord.
    /// </summary>
    private int rowNo, colNo;
    private bool isHorizontalWord;
    /// <summary>
    /// Buffer reused by AnswerScrollUp and GridScrollUp for the renderers under
    /// GridWindowBottomScrollUp.
    /// </summary>
    private Renderer[] renderers;
    /// <summary>
    /// /showing hand after 5 seconds if player does not get crossword in interval of 5 second
    /// </summary>
    public static bool showHand = true;
    /// <summary>
    /// The order matters: TGroup's local position is stored before the one-unit drop, and
    /// StartNewPuzzle runs only after m_og and m_Ogr are found, since it calls into both.
    /// </summary>
    void Start()
    {

        // Registers for the "backButton" and "StartNewPuzzle" notifications, whose names match the
        // public methods below.
        NotificationCentre.AddObserver(this, "backButton");
        NotificationCentre.AddObserver(this,"StartNewPuzzle");
        m_Ogr = GameObject.Find("Grid").GetComponent<GridFormer>();
        imageGrid = GameObject.Find("GridOnImage").GetComponent<ImageGrid>();
        GridConstantpos = new Vector3(3.8f, 8.6f, 0f);
        ImageConstantpos = new Vector3(-15f, 8.82f, 0.95f);
        originalTBlockPosition = TGroup.transform.localPosition;
        TGroup.transform.position = new Vector3(TGroup.transform.position.x,TGroup.transform.position.y-1f,TGroup.transform.position.z);
        m_og = GameObject.Find("SwipeObj").GetComponent<GameLogic>();
        isreturn = false;
        revealedSwipe = string.Empty;
        isHelperActive = false;
        StartNewPuzzle();
        isGridActive = true;
        DetectionAndSwipe.isHelperActive = false;
    }

    //xxxxxxxxxxxxxxxxxxx UPDATE xxxxxxxxxxxxxxxxxxxxxxx//
    void Update()
    {
        // No new swipe is read during a helper screen or while a window animation is running.
        if (DetectionAndSwipe.isHelperActive || isMoving)
            return;
        RayCasting();
    }

    //xxxxxxxxxxxxxxxxxxxx RAY CASTING xxxxxxxxxxxxxxxxx//

    private void RayCasting()
    {
        // One ray from the pointer serves three phases: press, hold and release.
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        hit = new RaycastHit();
        if (Input.GetMouseButton(0))
        {
            // Only on the press frame can a swipe start and its start cell be recorded.
            if (Input.GetMouseButtonDown(0))
            {
                #region Swipe start
                if (Physics.Raycast(ray, out hit))
                {
                    // Only colliders whose parent is named "Grid" count; presses elsewhere leave
                    // isSwipeStart unchanged.
                    if (hit.collider.transform.parent.name == "Grid")   //Noraml gird
                    {
                        if (isGridActive)
                        {
                            isInvalid = false;
                            m_oG = hit.transform.GetComponent<GetPosition>();
                            StrtRInd = m_oG.Row;
                            StrtCInd = m_oG.Column;
                            isSwipeStart = true;
                            swipedWord = string.Empty;
                            revealedSwipe = string.Empty;
                        }
                    }
                }
                #endregion
            }

            // Runs on every held frame, the press frame included, so LastRInd and LastCInd follow
            // the pointer.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.transform.parent.name == "Grid") // Normal grid  
                {
                    lastobj = hit.transform.gameObject;
                    LastRInd = lastobj.GetComponent<GetPosition>().Row;
                    LastCInd = lastobj.GetComponent<GetPosition>().Column;
                    // Only "UnBlock" tiles update tempLastR and tempLastC, so the drag must reach
                    // one of those for GetSwipeDir to open the answer view.
                    if (hit.collider.tag == "UnBlock")
                    {
                        tempLastR = LastRInd;
                        tempLastC = LastCInd;
                    }
                }
            }
            // For example, start (2,3) with the pointer on (4,5) differs in both row and column,
            // so the swipe is marked invalid and stays so even if the pointer returns to row 2.
            if (LastRInd != StrtRInd && LastCInd != StrtCInd)
            {
                isInvalid = true;
            }
        }
        /// <summary>
        /// //////////////////////////detecting gird swiping///////////////////
        /// </summary>
        if (Input.GetMouseButtonUp(0))
        {
            // On release the last cell is read once more from the tile under the pointer.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.transform.parent.name == "Grid") // Normal grid  
                {
                    lastobj = hit.transform.gameObject;
                    LastRInd = lastobj.GetComponent<GetPosition>().Row;
                    LastCInd = lastobj.GetComponent<GetPosition>().Column;
                }
            }
            if (isSwipeStart)
            {
                // A release on the start tile does nothing, and an invalid swipe leaves
                // isSwipeStart set.
                if (LastRInd != StrtRInd || LastCInd != StrtCInd)
                {
                    if (!isInvalid)
                    {
                        GetSwipeDir();
                        isSwipeStart = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks WordList and, for each word whose IsHorizontal equals direction, builds every cell as
    /// a "row,col" string and compares it with downPosition; the first hit captures the word and
    /// returns. For example, a horizontal word at Row 2, Column 1 of length 4 covers "2,1" to
    /// "2,4", so a horizontal swipe starting at "2,3" matches at i = 2.
    /// </summary>
    public void GetListOfBoxes(bool direction,string downPosition)
    {
        int index = 0;
        foreach (ImageData imgdata in currentPuzzle.WordList)
        {
            string cellPosition = string.Empty;
            for (int i = 0; i < imgdata.Answer.Length; i++)
            {
                // Words of the other orientation are skipped cell by cell and leave swipedWord
                // unchanged.
                if (imgdata.IsHorizontal == direction)
                {
                    if (direction)
                    {
                        cellPosition = imgdata.Row + "," + (imgdata.Column + i);
                        downAndAcrossString = " Across";
                    }
                    else
                    {
                        cellPosition = (imgdata.Row + i) + "," + (imgdata.Column);
                        downAndAcrossString = " Down";
                    }
                    if (cellPosition == downPosition)
                    {
                        swipedWord = imgdata.Answer;
                        rowNo = imgdata.Row;
                        colNo = imgdata.Column;
                        isHorizontalWord = imgdata.IsHorizontal;
                        currentWordIndex[GS.packNum] = index;
                        revealedSwipe = string.Empty;
                        // k carries over into the padding loop, so padding runs from the word
                        // length up to GS.NO_OF_ANSWER_BOX; a word at least that long gets none.
                        int k = 0;
                        for (; k < imgdata.Answer.Length; k++)
                        {
                            if (direction)
                            {
                                revealedSwipe += GridFormer.SwipeRevealed[imgdata.Row][imgdata.Column + k];
                            } 
                            else
                            {
                                revealedSwipe += GridFormer.SwipeRevealed[imgdata.Row + k][imgdata.Column];
                            }
                            
                            
                        }
                        for (; k < GS.NO_OF_ANSWER_BOX; k++)
                        {
                            revealedSwipe += '_';
                        }
                        // When the revealed cells already spell the answer and it is not yet in
                        // GridFormer.Revealed, it is added once, the pack's tempPackLevel goes up
                        // and GridFormer.crosscheck starts; the Contains check stops a second
                        // count for the same word.
                        if(revealedSwipe.Contains(swipedWord) && !GridFormer.Revealed.Contains(swipedWord)) // to reveal hint
                        {
                            GridFormer.Revealed.Add(swipedWord);
                            GS.PlayerSelection.tempPackLevel[GS.packNum]++;
                            Debug.Log("Get List of Boxes");
                            StartCoroutine(m_Ogr.crosscheck(swipedWord));  
                        }
                        



						// Later words that share the start cell are never examined.
						return;

                    }

                }
            }
            // index counts every word, whatever its orientation, so it matches the word's position
            // in WordList.
            index++;

        }
    }

    /// <summary>
    /// Only yields a 1.2 second wait.
    /// </summary>
    private IEnumerator SomeTime()
    {
        yield return new WaitForSeconds(1.2f);
    }
    /// <summary>
    /// The four checks are separate ifs, so a later match would overwrite an earlier one. Since
    /// RayCasting calls this only when the two cells differ and the swipe is valid, just one check
    /// holds. For example, start (3,2) and last (3,5) pass only the second check, setting
    /// "righttoleft" and raising horC, while start (3,5) and last (3,2) pass only the fourth,
    /// giving "lefttoright".
    /// </summary>
    void GetSwipeDir()
    {
        if (isInvalid == false)
        {
            isSwipeStart = false;
            if (LastRInd >= StrtRInd && LastCInd == StrtCInd)
            {
                Direction = false;
                isInvalid = false;
                GridFormer.verC++;
                directionfinder = "toptobottom";
            }
            if (LastCInd >= StrtCInd && LastRInd == StrtRInd)
            {
                Direction = true;
                isInvalid = false;
                GridFormer.horC++;
                directionfinder = "righttoleft";
            }
            if (LastRInd <= StrtRInd && LastCInd == StrtCInd)
            {
                Direction = false;
                isInvalid = false;
                GridFormer.verC++;
                directionfinder = "bottomtoup";
            }
            if (LastCInd <= StrtCInd && LastRInd == StrtRInd)
            {
                Direction = true;
                isInvalid = false;
                GridFormer.horC++;
                directionfinder = "lefttoright";
            }

            // Only the start cell is used to find the word; the end cell is not checked against
            // the word's length.
            string downPosition = StrtRInd + "," + StrtCInd;
            
                GetListOfBoxes(Direction,downPosition);
            
            // Continues in help mode, or when the matched word is the tutorial's swipe word.
            if (GS.PlayerSelection.IsShowHelp || GridFormer.swipedTutorial == swipedWord)
            {
                if (isInvalid == false)
                {
                    // Compares the start cell with the latest "UnBlock" tile seen under the
                    // pointer.
                    if (Mathf.Abs(StrtRInd - tempLastR) > 0 || Mathf.Abs(StrtCInd - tempLastC) > 0)
                    {
                        // Opens the answer view only for a matched word that is in neither
                        // GridFormer.Revealed nor the puzzle's RevealedAnswers, so a word
                        // GetListOfBoxes just marked as revealed does not open it.
                        if(!string.IsNullOrEmpty(swipedWord) && !GridFormer.Revealed.Contains(swipedWord) && !currentPuzzle.RevealedAnswers.Contains(swipedWord))
                        {
                            
                            m_Ogr.DownAndAcross(rowNo, colNo, isHorizontalWord);
                            Menuoff.active = false;
                            Backoff.active = true;
                            StartCoroutine(SwapTheCam(1));
                        }

                       
                    }
                }
            }
        }

    }
    /// <summary>
    /// position 1 runs the forward flip from grid to answer view, and position 0 runs the return.
    /// The forward path tweens both windows through 180 degrees on the axis chosen by
    /// directionfinder, then after 1.05 seconds snaps them to exact angles. For example,
    /// "righttoleft" rotates GridWindow to y -180 and AnswerRevealWindow to y -360, then sets
    /// GridWindow to (0,-180,0) and AnswerRevealWindow to zero.
    /// </summary>
    public IEnumerator SwapTheCam(int position)
    {
        Vector3 targetGridWindow = GridWindow.transform.eulerAngles;
        // The isMoving check stops a second forward flip while one is running; AnswerScrollUp
        // clears isMoving again about 2 seconds later.
        if (!isMoving && position == 1)
        {
            Hand.GetComponent<Renderer>().enabled = false;
            m_Ogr.tutText.transform.position = new Vector3(-18, m_Ogr.tutText.transform.position.y, m_Ogr.tutText.transform.position.z);
            if (GS.PlayerSelection.IsShowHelp)
                m_Ogr.tutText.SetActiveRecursively(false);
            isGridActive = false;
            tileReady = false;
            iTween.MoveTo(GameObject.Find("MASK2"), iTween.Hash("Time", 1f, "Delay", 0.7f, "y", -7.9f));//For Swaping The (Background)  (MASK 2)  Cube ...
            isMoving = true;
            isGridActive = false;
            // Hides text1 to text14 during the flip. ReturnAnimation turns them back on.
            for (int i = 1; i <= 14; i++)
                GameObject.Find("text" + i).GetComponent<Renderer>().enabled = false;
            // Both windows start from known angles, so each tween turns by exactly 180 degrees
            // whatever state they were left in.
            AnswerRevealWindow.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            GridWindow.transform.eulerAngles = new Vector3(0f, 0f, 0f);

            if (directionfinder == "lefttoright")
            {
                AnswerRevealWindow.transform.eulerAngles = new Vector3(AnswerRevealWindow.transform.eulerAngles.x, AnswerRevealWindow.transform.eulerAngles.y, 0f);
                iTween.RotateTo(GridWindow, iTween.Hash("y", 180f, "isLocal", true, "time", 1f));
                iTween.RotateTo(AnswerRevealWindow, iTween.Hash("y", 360f, "isLocal", true, "time", 1f));
                targetGridWindow = new Vector3(0f, 180f, 0f);
            }
            else if (directionfinder == "toptobottom")
            {
                // Vertical flips start the answer window at z 180, horizontal flips at z 0.
                AnswerRevealWindow.transform.eulerAngles = new Vector3(AnswerRevealWindow.transform.eulerAngles.x, AnswerRevealWindow.transform.eulerAngles.y, 180f);
                iTween.RotateTo(GridWindow, iTween.Hash("x", 180f, "isLocal", true, "time", 1f));                                                               ///For Double Revealing Grid And Answer Window...
                iTween.RotateTo(AnswerRevealWindow, iTween.Hash("x", -180f, "isLocal", true, "time", 1f));
                targetGridWindow = new Vector3(180f, 0f, 0f);
            }
            else if (directionfinder == "righttoleft")
            {
                AnswerRevealWindow.transform.eulerAngles = new Vector3(AnswerRevealWindow.transform.eulerAngles.x, AnswerRevealWindow.transform.eulerAngles.y, 0f);
                iTween.RotateTo(GridWindow, iTween.Hash("y", -180f, "isLocal", true, "time", 1f));
                iTween.RotateTo(AnswerRevealWindow, iTween.Hash("y", -360f, "isLocal", true, "time", 1f));
                targetGridWindow = new Vector3(0f, -180f, 0f);
            }
            else if (directionfinder == "bottomtoup")
            {
                AnswerRevealWindow.transform.eulerAngles = new Vector3(AnswerRevealWindow.transform.eulerAngles.x, AnswerRevealWindow.transform.eulerAngles.y, 180f);
                iTween.RotateTo(GridWindow, iTween.Hash("x", -180f, "isLocal", true, "time", 1f));
                iTween.RotateTo(AnswerRevealWindow, iTween.Hash("x", 180f, "isLocal", true, "time", 1f));
                targetGridWindow = new Vector3(-180f, 0f, 0f);
            }
            iTween.RotateTo(GridWindowBottomScrollUp, iTween.Hash("x", -90f, "isLocal", true, "time", 0.5f));         // for down grid scroll Animation...
            iTween.MoveTo(GridWindowHeader, iTween.Hash("y", 15f, "isLocal", true, "time", 1f));                      /// for top window scoll up and down
            iTween.MoveTo(TGroup, iTween.Hash("position", originalTBlockPosition, "isLocal", true, "time", 2f));
            m_Ogr.tutText.transform.position = new Vector3(-18, m_Ogr.tutText.transform.position.y, m_Ogr.tutText.transform.position.z);
            StartCoroutine(AnswerScrollUp());

            
            // GameLogic.StartNewGame runs alongside the flip rather than after it.
            StartCoroutine(m_og.StartNewGame());
            yield return new WaitForSeconds(1.05f);         // for swaping crando back Animation...
            // Snapping replaces whatever angle the tween reached, so ReturnAnimation starts from a
            // known value.
            GridWindow.transform.localEulerAngles = targetGridWindow;  // to swap the front (Background) and the  back ...
            AnswerRevealWindow.transform.localEulerAngles = Vector3.zero;  // to swap the front (Background) and the  back ...
            GameLogic.IsHelpReady = false;
            GridWindow.transform.GetChild(0).gameObject.SetActiveRecursively(false);
            StrtRInd = -1;
            StrtCInd = -1;
            isreturn = true;
            // Outside help mode, the tutorial text slides in, then after 3 seconds slides back and
            // GameLogic.HelpScreen starts.
            if (GS.PlayerSelection.IsShowHelp == false)
            {
                Hand.GetComponent<Renderer>().enabled = false;
                iTween.MoveTo(textTut, iTween.Hash("x", 0.025f, "isLocal", true, "time", 1f));
                yield return new WaitForSeconds(3f);
                tutBack();
                StartCoroutine(m_og.HelpScreen());
            }
        }
        // The return path does not check isMoving.
        if (position == 0)
        {
            m_og.QuestionText.text = string.Empty;
            StartCoroutine(ReturnAnimation());                            // For Sliding Cube(Hint) Backword Animation...
            iTween.MoveTo(GameObject.Find("MASK2"), iTween.Hash("Time", 0.6f, "y", -12));  /// For Swaping Back The (MASK2)  Back Ground Cube ...
            isMoving = true;
            teobereavealed = swipedWord;
            camreturnedback = true;
            isInvalid = false;
        }
    }

    /// <summary>
    /// Ignored during a helper screen, during an animation, or outside help mode. Otherwise it
    /// resets the answer, starts ReturnAnimation and WaitTime, slides MASK2 back, and clears
    /// swipedWord to null.
    /// </summary>
    public void backButton()
    {
        if (isHelperActive || isMoving || !GS.PlayerSelection.IsShowHelp)
            return;
        m_og.QuestionText.text = string.Empty;
        isMoving = true;
        tileReady = true;
        m_og.ResetAnswer();
        StartCoroutine(ReturnAnimation());                            // For Sliding Cube(Hint) Backword Animation...
        StartCoroutine(WaitTime());
        iTween.MoveTo(GameObject.Find("MASK2"), iTween.Hash("Time", 0.6f, "y", -12));  /// For Swaping Back The (MASK2)  Back Ground Cube ...     
        camreturnedback = true;
        isInvalid = false;
        swipedWord = null;
    }

    /// <summary>
    /// Waits sec seconds and does not use isactive.
    /// </summary>
    IEnumerator Wait(float sec, bool isactive)
    {
        yield return new WaitForSeconds(sec);

    }

    /// <summary>
    /// Hides everything under GridWindowBottomScrollUp, shows Text_WordStatus again after 0.5
    /// seconds, slides the answer window's bottom and header 0.3 seconds later, and after another
    /// 1.2 seconds turns grid colliders off and clears isMoving, about 2 seconds in all.
    /// </summary>
    private IEnumerator AnswerScrollUp()
    {
        renderers = GridWindowBottomScrollUp.GetComponentsInChildren<Renderer>(); //to hide Text_WordStatus when start game....
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].enabled = false;
        }

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Text_WordStatus").GetComponent<Renderer>().enabled = true;
        m_Ogr.tutText.transform.position = new Vector3(-18, m_Ogr.tutText.transform.position.y, m_Ogr.tutText.transform.position.z);
        yield return new WaitForSeconds(0.3f);

        iTween.MoveTo(AnswerWindowBottomScrollUp, iTween.Hash("y", -5f, "isLocal", true, "time", 1f));// to scroll down Answer Window...
        iTween.MoveTo(AnswerWindowHeader, iTween.Hash("y", 9.5f, "isLocal", true, "time", 1f));
        yield return new WaitForSeconds(1.2f);
        m_Ogr.ColliderOnOff(false);
        isMoving = false;
    }

    /// <summary>
    /// Turns grid colliders on, shows the grid window's bottom renderers after 0.5 seconds, and
    /// scrolls the grid window back only while the pack's current level has not passed its total;
    /// isMoving is cleared on both paths.
    /// </summary>
    public IEnumerator GridScrollUp()
    {
        m_Ogr.ColliderOnOff(true);
        GameEngine.CurrentLayer = "Base";
        yield return new WaitForSeconds(0.5f);
        renderers = GridWindowBottomScrollUp.GetComponentsInChildren<Renderer>(); //to show Text_WordStatus  after start userIndex....
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].enabled = true;
        }
        GameEngine.CurrentLayer = "Base";
        if (GS.PlayerSelection.CurrentPackLevel[GS.packNum] <= (GS.PlayerSelection.TotalPackLevels[GS.packNum]))
        {
            iTween.RotateTo(GridWindowBottomScrollUp, iTween.Hash("x", 0f, "isLocal", true, "time", 0.5f));     // to scroll up Grid window...
            iTween.MoveTo(GridWindowHeader, iTween.Hash("y", 9.5f, "isLocal", true, "time", 1f));
            yield return new WaitForSeconds(0.5f);
            isMoving = false;
            GameEngine.CurrentLayer = "Base";
            GameEngine.CurrentLayer = "Base";
            yield return new WaitForSeconds(0.7f);
        }
        isMoving = false;
    }
    /// <summary>
    /// Puts headers and both masks into their starting positions for a new puzzle; started by
    /// StartNewPuzzle.
    /// </summary>
    public IEnumerator TopBottamPosition()
    {

        iTween.MoveTo(AnswerWindowHeader, iTween.Hash("y", 12f, "isLocal", true, "time", 2f));
        iTween.RotateTo(GridWindowBottomScrollUp, iTween.Hash("x", 0f, "isLocal", true, "time", 0.5f));
        iTween.MoveTo(GridWindowHeader, iTween.Hash("y", 9.5f, "isLocal", true, "time", 1f));
        iTween.MoveTo(GameObject.Find("MASK1"), iTween.Hash("Time", 0.5f, "y", 9.19f));
        iTween.MoveTo(GameObject.Find("MASK2"), iTween.Hash("Time", 1f, "Delay", 0.7f, "y", -12));
        yield return new WaitForSeconds(1.3f);
    }
    /// <summary>
    /// Mirrors the forward flip using the same directionfinder. After 0.25 plus 0.76 seconds it
    /// snaps GridWindow to zero and AnswerRevealWindow to the target angle, clears isMoving and
    /// reopens the grid; 1.26 seconds later it may restart the tutorial.
    /// </summary>
    private IEnumerator ReturnAnimation()
    {
        if (!GS.PlayerSelection.IsShowHelp)
            tutBack();

        Vector3 targetAnswerRevealWindow = AnswerRevealWindow.transform.eulerAngles;
        GameObject.Find("Text_WordStatus").GetComponent<Renderer>().enabled = false;//to hide Text_WordStatus after reveal a puzzle...
        yield return new WaitForSeconds(0.0f);
        GridWindow.transform.GetChild(0).gameObject.SetActiveRecursively(true); //Enabling Tile Script
        // text1 to text11 are hidden here, and text1 to text14 are shown again 0.25 seconds later.
        for (int i = 1; i <= 11; i++)
            GameObject.Find("text" + i).GetComponent<Renderer>().enabled = false;
        if (directionfinder == "toptobottom")
        {

            iTween.RotateTo(GridWindow, iTween.Hash("x", 180f, "isLocal", true, "time", 1f));
            iTween.RotateTo(AnswerRevealWindow, iTween.Hash("x", 180f, "isLocal", true, "time", 1f));
            targetAnswerRevealWindow = new Vector3(180f, 0f, 0f);
        }
        else if (directionfinder == "lefttoright")
        {
            iTween.RotateTo(GridWindow, iTween.Hash("y", 0f, "isLocal", true, "time", 1f));
            iTween.RotateTo(AnswerRevealWindow, iTween.Hash("y", 180f, "isLocal", true, "time", 1f));
            targetAnswerRevealWindow = new Vector3(0f, 180f, 0f);
        }
        else if (directionfinder == "bottomtoup")
        {
            iTween.RotateTo(GridWindow, iTween.Hash("x", -180f, "isLocal", true, "time", 1f));
            iTween.RotateTo(AnswerRevealWindow, iTween.Hash("x", -180f, "isLocal", true, "time", 1f));
            targetAnswerRevealWindow = new Vector3(0f, 180f, 180f);
        }
        else if (directionfinder == "righttoleft")
        {
            iTween.RotateTo(GridWindow, iTween.Hash("y", -360f, "isLocal", true, "time", 1f));
            iTween.RotateTo(AnswerRevealWindow, iTween.Hash("y", -180f, "isLocal", true, "time", 1f));
            targetAnswerRevealWindow = new Vector3(0f, -180f, 0f);
        }

        iTween.MoveTo(AnswerWindowBottomScrollUp, iTween.Hash("y", -13.5f, "isLocal", true, "time", 0.5f));
        iTween.MoveTo(AnswerWindowHeader, iTween.Hash("y", 12f, "isLocal", true, "time", 1f));
        Menuoff.active = true;
        Backoff.active = false;
        // The grid window scrolls back only while some words in the puzzle are still unrevealed.
        if (currentPuzzle.RevealedAnswers.Count < currentPuzzle.WordList.Count)
        StartCoroutine(GridScrollUp());
        yield return new WaitForSeconds(0.25f);
        for (int i = 1; i <= 14; i++)
            GameObject.Find("text" + i).GetComponent<Renderer>().enabled = true;
        


        
        iTween.MoveTo(TGroup, iTween.Hash("y", originalTBlockPosition.y- 1, "isLocal", true, "time", 2f));
        if (GS.PlayerSelection.IsShowHelp == false)
            StartCoroutine(waitSomeTime());
        yield return new WaitForSeconds(0.76f);
        GridWindow.transform.localEulerAngles = Vector3.zero;
        AnswerRevealWindow.transform.localEulerAngles = targetAnswerRevealWindow;
        isMoving = false;
        isGridActive = true;
        m_Ogr.ColliderOnOff(true);
        yield return new WaitForSeconds(1.26f);
        if (!GS.PlayerSelection.IsFirstWordHelp || !GS.PlayerSelection.IsSecondWordHelp)
            StartCoroutine(m_Ogr.Tutorial());
        isMoving = false;
        isGridActive = true;
    }
    /// <summary>
    /// Re-arms the hand hint 2.2 seconds after a return outside help mode.
    /// </summary>
    private IEnumerator waitSomeTime()
    {
        yield return new WaitForSeconds(2.2f);
        DetectionAndSwipe.showHand = true;
        DetectionAndSwipe.checkT = false;
    }
    /// <summary>
    /// Chooses currentPuzzle for the pack in GS.packNum. An unanswered puzzle not flagged as
    /// revealed is resumed, except for a few Key values that advance the level and pick anew.
    /// Otherwise, after a revealed puzzle, the level advances and a puzzle is picked, first from
    /// the special list by PuzzleNo equal to the current level, else at random. Each pick is logged
    /// as a stub in PlayedPackLevels before the grid is rebuilt.
    /// </summary>
    public void StartNewPuzzle()
    {
        // For example, current level 11 with 10 total marks the pack completed, saves, and returns
        // without building a grid.
        if (GS.PlayerSelection.CurrentPackLevel[GS.packNum] > (GS.PlayerSelection.TotalPackLevels[GS.packNum]))
        {
            GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
            GS.SavePlayerPrefabs();
            return;
        }
        StartCoroutine(TopBottamPosition());
        if (GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] != null && !GS.PlayerSelection.isRevealPackCrossWord[GS.packNum])
        {
            // For pack 3 with an unanswered puzzle of Key 8, the level advances and a new puzzle
            // is picked instead of resuming.
            if (GS.packNum == 3 && GS.PlayerSelection.CurrentUnansweredPackLevel[3].Key == 8)
            {
                bool specialPuzzle = false;
                GS.PlayerSelection.CurrentPackLevel[GS.packNum]++;
                foreach (PuzzleData data in GS.PuzzleDataSpecial[GS.packNum])
                {
                    if (data.PuzzleNo == GS.PlayerSelection.CurrentPackLevel[GS.packNum])
                    {
                        currentPuzzle = data;
                        specialPuzzle = true;
                        break;
                    }
                }
                if (!specialPuzzle)
                {
                    // Random.Range with ints excludes its upper bound, so the index lies between 0
                    // and Count-1.
                    int random = UnityEngine.Random.Range(0, GS.PuzzleDataRandom[GS.packNum].Count);
                    currentPuzzle = GS.PuzzleDataRandom[GS.packNum][random];
                }
                GS.PlayerSelection.isRevealPackCrossWord[GS.packNum] = false;
                GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = currentPuzzle;
                // The stub keeps only Key and PuzzleNo, with both indexes at 1 and every list and
                // texture null.
                PuzzleData pData = new PuzzleData();
                pData.WordList = null;
                pData.Key = currentPuzzle.Key;
                pData.PuzzleNo = currentPuzzle.PuzzleNo;
                pData.GridTexture = null;
                pData.PuzzleAnswer = null;
                pData.IsGreenGrid = null;
                pData.RevealedAnswers = null;
                pData.horizontalAnswer = null;
                pData.VerticallAnswer = null;
                pData.horZIndex = 1;
                pData.verIndex = 1;
                pData.SwipedList = null;
                GS.PlayerSelection.PlayedPackLevels[GS.packNum].Add(pData);
                GS.RemovePlayed(GS.PlayerSelection.PlayedPackLevels[GS.packNum], GS.packNum);
            }
            if (GS.packNum == 4)
            {
                if (GS.PlayerSelection.CurrentUnansweredPackLevel[4].Key == 4 || GS.PlayerSelection.CurrentUnansweredPackLevel[4].Key == 14)
                {
                    bool specialPuzzle = false;
                      GS.PlayerSelection.CurrentPackLevel[GS.packNum]++;
                      foreach (PuzzleData data in GS.PuzzleDataSpecial[GS.packNum])
                      {
                          if (data.PuzzleNo == GS.PlayerSelection.CurrentPackLevel[GS.packNum])
                          {
                              currentPuzzle = data;
                              specialPuzzle = true;
                              break;
                          }
                      }
                      if (!specialPuzzle)
                      {
                          int random = UnityEngine.Random.Range(0, GS.PuzzleDataRandom[GS.packNum].Count);
                          currentPuzzle = GS.PuzzleDataRandom[GS.packNum][random];
                      }
                      GS.PlayerSelection.isRevealPackCrossWord[GS.packNum] = false;
                      GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = currentPuzzle;
                      PuzzleData pData = new PuzzleData();
                      pData.WordList = null;
                      pData.Key = currentPuzzle.Key;
                      pData.PuzzleNo = currentPuzzle.PuzzleNo;
                      pData.GridTexture = null;
                      pData.PuzzleAnswer = null;
                      pData.IsGreenGrid = null;
                      pData.RevealedAnswers = null;
                      pData.horizontalAnswer = null;
                      pData.VerticallAnswer = null;
                      pData.horZIndex = 1;
                      pData.verIndex = 1;
                      pData.SwipedList = null;
                      GS.PlayerSelection.PlayedPackLevels[GS.packNum].Add(pData);
                      GS.RemovePlayed(GS.PlayerSelection.PlayedPackLevels[GS.packNum], GS.packNum);
                }
            }
            // Whichever branch ran above, the puzzle comes from CurrentUnansweredPackLevel.
            currentPuzzle = GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum];
        }
        else
        {
            // Reached when there is no unanswered puzzle or it was flagged as revealed; only the
            // flagged case advances the level and clears the unanswered slot.
            if (GS.PlayerSelection.isRevealPackCrossWord[GS.packNum])
            {
                GS.PlayerSelection.CurrentPackLevel[GS.packNum]++;
                GS.SavePlayerPrefabs();
                GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = null;
            }
            Debug.Log(GS.PuzzleDataSpecial[GS.packNum].Count+" "+ GS.PuzzleDataRandom[GS.packNum].Count);
            // When both lists are empty, no puzzle is picked and currentPuzzle keeps its previous
            // value for the lines below.
            if ((GS.PuzzleDataSpecial[GS.packNum].Count != 0) || (GS.PuzzleDataRandom[GS.packNum].Count != 0))
            {
                Debug.Log("5");
                bool specialPuzzle = false;
                foreach (PuzzleData data in GS.PuzzleDataSpecial[GS.packNum])
                {
                    Debug.Log(data.PuzzleNo + " " +  GS.PlayerSelection.CurrentPackLevel[GS.packNum]);
                    if (data.PuzzleNo == GS.PlayerSelection.CurrentPackLevel[GS.packNum])
                    {
                        Debug.Log("current puzzle");
                        currentPuzzle = data;
                        specialPuzzle = true;
                        break;
                    }
                }
                if (!specialPuzzle)
                {
                    int random = UnityEngine.Random.Range(0, GS.PuzzleDataRandom[GS.packNum].Count);
                    currentPuzzle = GS.PuzzleDataRandom[GS.packNum][random];
                }
                GS.PlayerSelection.isRevealPackCrossWord[GS.packNum] = false;
            }
            GS.PlayerSelection.CurrentUnansweredPackLevel[GS.packNum] = currentPuzzle;
            PuzzleData pData = new PuzzleData();
            pData.WordList = null;
            pData.Key = currentPuzzle.Key;
            pData.PuzzleNo = currentPuzzle.PuzzleNo;
            pData.GridTexture = null;
            pData.PuzzleAnswer = null;
            pData.IsGreenGrid = null;
            pData.RevealedAnswers = null;
            pData.horizontalAnswer = null;
            pData.VerticallAnswer = null;
            pData.horZIndex = 1;
            pData.verIndex = 1;
            pData.SwipedList = null;
            GS.PlayerSelection.PlayedPackLevels[GS.packNum].Add(pData);
            GS.RemovePlayed(GS.PlayerSelection.PlayedPackLevels[GS.packNum],GS.packNum);
        }
        m_og.TileInfo();
        GS.SavePlayerPrefabs();
        // For pack 4, a puzzle with Key 4 makes StartNewPuzzle call itself; that call resumes
        // through the pack 4 branch, advances the level again and repeats until a puzzle with
        // another Key is chosen.
        if (GS.packNum == 4 && GS.PlayerSelection.CurrentUnansweredPackLevel[4].Key == 4)
        {
                StartNewPuzzle();
            return;
        }
        // The grid is filled, formed and given its crosswords in that order before the tutorial
        // starts.
        m_Ogr.FillDataInGrid();  // filling  Question and Answer in answer list..
        m_Ogr.GridForm();
        m_Ogr.crosswords();
        // Clearing directionfinder keeps the last swipe's direction from steering a later return.
        directionfinder = null;
        StartCoroutine(m_Ogr.Tutorial());

    }
    /// <summary>
    /// Slides the tutorial text to x -18 over 1 second and asks iTween to call bringTileText on
    /// this GameObject when done.
    /// </summary>
    void tutBack()
    {
        iTween.MoveTo(textTut, iTween.Hash("x", -18f, "isLocal", true, "time", 1f, "oncomplete", "bringTileText", "oncompletetarget", gameObject));//for tutorial back...	
    }

    /// <summary>
    /// Holds isReady true for 0.5 seconds after backButton.
    /// </summary>
    private IEnumerator WaitTime()
    {
        isReady = true;
        yield return new WaitForSeconds(0.5f);
        isReady = false;
    }
}
