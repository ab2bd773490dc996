/*
 * Holds the game's shared state in static fields and runs startup, pack loading and pack downloads
 * from a single scene object. Start loads the XML save into PlayerSelection and seeds the eight
 * built-in packs on first run. It then builds each pack's puzzle lists from resources or from
 * unpacked files on disk, grows the per-pack save arrays when the pack count rises, and either
 * checks the server for new packs or opens the main menu. Each loader splits puzzles into Random
 * and Special lists plus full Temp copies, and RemovePlayed then strips already played puzzles
 * from the non-Temp lists. A WebClient download finishes on a callback thread and sets a flag that
 * Update handles on the main thread, while PackDataFromURL does the whole download inside a
 * coroutine.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using Prime31;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.Engine.IO;
using System.Threading;
using UnityEngine;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Gaming.Engine.Compression;
using System.Collections.Generic;
/// <summary>
/// Static members let any script reach this state, but the instance methods need the component on a
/// scene object so that Awake, Start, Update, coroutines and the notification observers run.
/// </summary>
public class GS : MonoBehaviour
{
    /// <summary>
    /// Switched on while ReadFromURL waits for the server list and switched off once that check has
    /// finished, whether or not the device was online.
    /// </summary>
    public GameObject loadingIndicator;
    #region constants
    /// <summary>
    /// Start compares this with the saved ApplicationVersion, and a lower saved value triggers
    /// UpdateVersion, which then stores this value so the migration does not run again for the same
    /// version.
    /// </summary>
    public const float APPLICATION_VERSION = 5.1f;
    /// <summary>
    /// The appliaction URL.
    /// </summary>
    public const string APPLICATION_URL = "http://goo.gl/fyFH84";
    /// <summary>
    /// The name of the application.
    /// </summary>
    public const string APPLICATION_NAME = "Picture Crossword";
    /// <summary>
    /// The FEEDBACK email.
    /// </summary>
    public const string FEEDBACK_EMAIL = "feedback@mail.example";
    /// <summary>
    /// The FREE download link.
    /// </summary>
    public const string FREE_DOWNLOAD_LINK = "https://itunes.apple.com/us/app/whats-the-word-2-3/id603988968?mt=8";
    public const string FREE_DOWNLOAD_LINK1 = "https://itunes.apple.com/us/app/whats-word-4-guess-movie/id612961072?mt=8";
    public const string FREE_DOWNLOAD_LINK2 = "https://itunes.apple.com/us/app/whats-word-5-guess-sound/id612980433?mt=8";
    public const string FREE_DOWNLOAD_LINK3 = "https://itunes.apple.com/us/app/swap-the-pics/id621866050?mt=8";
    /// <summary>
    /// The number of packs.
    /// </summary>
    public const int NO_OF_PACKS = 8;
    /// <summary>
    /// The number of answer box.
    /// </summary>
    public const int NO_OF_ANSWER_BOX = 10;
    /// <summary>
    /// The number of option box.
    /// </summary>
    public const int NO_OF_OPTION_BOX = 13;
    public const string CHARTBOOST_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CHARTBOOST_APPSIGN = "YOUR_CHARTBOOST_APP_SIGNATURE";
    /// <summary>
    /// Passed to the interstitial request in Start.
    /// </summary>
    public const string interstitialDisplayID = "YOUR_ADMOB_INTERSTITIAL_ID";
    #endregion
    #region fields
    public static List<List<bool>> GridSelectedHoverTiles;
    /// <summary>
    /// An array showing the removed letter is replaced by an revealed letter or not 
    /// </summary>
    public static bool[] ReVealedAlready;
    /// <summary>
    /// An array of index no of all removed letters
    /// </summary>
    public static int[] RemovedLatersNoArray;
    /// <summary>
    /// An array of size 8 that contains the index no of tiles that are revealed from the PictureCrossWord listOfGridStar
    /// </summary>
    public static int[] RevealedTile;
    /// <summary>
    /// The is check for update.
    /// </summary>
    public static bool IsCheckForUpdates = false;
    /// <summary>
    /// The message offset.
    /// </summary>
    static Vector2 messageOffset = new Vector2(-0.15f, -0.3f);
    /// <summary>
    /// The packnumber calculated on the basis of selected pack.
    /// </summary>
    public static int packNum = 0;

    public static string packString = string.Empty;
    /// <summary>
    /// The notification token form Server
    /// </summary>
    public static string DeviceToken = string.Empty;
    /// <summary>
    /// The player selection details.
    /// </summary>
    public static PlayerPrefeb PlayerSelection = new PlayerPrefeb();
    /// <summary>
    /// The puzzle data Array.
    /// </summary>
    public static List<PuzzleData> [] PuzzleDataRandom =new List<PuzzleData>[] { new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>()};
    /// <summary>
    /// ReadImageFromFolderPack4 appends every pack-index-3 puzzle of both kinds here in load order,
    /// and that method does not clear the list first.
    /// </summary>
    public static List<PuzzleData> TempPuzzleDataRiddle = new List<PuzzleData>();

    /// <summary>
    /// Full copy of each pack's Random puzzles that RemovePlayed never touches; UpdateHighScore
    /// looks played puzzles up here. Entries are the same PuzzleData objects as in
    /// PuzzleDataRandom, so changes to one show in both.
    /// </summary>
    public static List<PuzzleData> [] TempPuzzleDataRandom = new List<PuzzleData>[] { new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>(),new List<PuzzleData>() };

    /// <summary>
    /// Puzzles whose master row has a type value, stored with that type; played ones are removed by
    /// RemovePlayed.
    /// </summary>
    public static List<PuzzleData>[] PuzzleDataSpecial = new List<PuzzleData>[] { new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>() };

    /// <summary>
    /// Full copy of each pack's Special puzzles, sharing its objects with PuzzleDataSpecial and
    /// never reduced by RemovePlayed.
    /// </summary>
    public static List<PuzzleData>[] TempPuzzleDataSpecial = new List<PuzzleData>[] { new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>(), new List<PuzzleData>() };

    /// <summary>
    /// The is in review requested.
    /// </summary>
    public static bool IsInReview = false;
    /// <summary>
    /// The is free goggle download requested.
    /// </summary>
    public static bool IsFreeDwonload = false;
    /// <summary>
    /// The is pack unlock requested.
    /// </summary>
    public static bool IsPackUnlock = false;
    /// <summary>
    /// The win words displaying on Crossword Completion Screen.
    /// </summary>
    public static List<string> WinWords = new List<string>();
    /// <summary>
    /// The removable letters on puzzle.
    /// </summary>
    public static string RemovableLetters = string.Empty;
    /// <summary>
    /// The no of removed letter on puzzle.
    /// </summary>
    public static int RemovedLetters = 0;
    /// <summary>
    /// The is remove letter set is runing.
    /// </summary>
    public static bool IsRemoveLetterRuning = false;
    /// <summary>
    /// The required coin for remove letter.
    /// </summary>
    public static int RequiredCoinForRemoveLetter = 89;
    /// <summary>
    /// The available reval letter to end user.
    /// </summary>
    public static string AvailRevelLetter = string.Empty;
    /// <summary>
    /// The revealble letters on puzzle.
    /// </summary>
    public static string RevealbleLetters = string.Empty;
    /// <summary>
    /// The is reveal letter set is runing.
    /// </summary>
    public static bool IsRevealLetterRuning = false;
    /// <summary>
    /// The no of reveal letters on puzzle.
    /// </summary>
    public static int RevealedLetters = 0;
    /// <summary>
    /// The required coin for reveal letter.
    /// </summary>
    public static int RequiredCoinForRevealLetter = 49;
    /// <summary>
    /// The required coin for remove tile from image.
    /// </summary>
    public static int RequiredCoinForRemoveTileFromImage = 3;
    /// <summary>
    /// The required coin for reveal answer.
    /// </summary>
    public static int RequiredCoinForRevealWord = 149;
    /// <summary>
    /// The required coin for solve crossword.
    /// </summary>
    public static int RequiredCoinForSolveCrossword = 499;
    /// <summary>
    /// The awards coin.
    /// </summary>
    public static int AwardsCoin = 0;
    /// <summary>
    /// The in app uniq IDS.
    /// </summary>
    public static string[] InAppUniqueIDs = { "crossword.removeads", "crossword.one", "crossword.two", "crossword.five", "crossword.ten", "crossword.twenty" };
    /// <summary>
    /// The leaderboard id.
    /// </summary>
    public static int LeaderboardIdSwarm = 12067;
    /// <summary>
    /// Leaderboard that Start submits PlayerSelection.HighScore to on every launch.
    /// </summary>
    public static string LeaderBoardIdGP = "YOUR_LEADERBOARD_ID";
    /// <summary>
    /// The game center user ID.
    /// </summary>
    public static string GameCenterUserID = "guest";
    /// <summary>
    /// The game center user name.
    /// </summary>
    public static string GameCenterUserName = "Guest";

    /// <summary>
    /// Query-string pieces, each ending in "=" so a value can follow; url starts empty.
    /// </summary>
    private string url1 = "?Key=APPWEBSERVICE&method=user_push_detail&DeviceTokenID=";
    private string url2 = "&GameID=";
    private string url3 = "&GameName=";
    private string url4 = "&Platform=";
    private string url = string.Empty;

    /// <summary>
    /// The current player data playerPrefabs.
    /// </summary>
    private static string currentPlayerPrefabs = string.Empty;
    /// <summary>
    /// return true when player prefabs is founds on device
    /// </summary>
    private static bool isPlayerDataFound = false;
    public static bool IsInternetReady = false;
    public static bool InternetLastState = true;
    public static string NextLevel = string.Empty;
    /// <summary>
    /// Pack indices with a download in progress. Entries are added when a download starts and
    /// removed on success, failure or a thrown start-up error; DownloadFileCompleted treats the
    /// first entry as the pack just finished.
    /// </summary>
    public static List<int> DownloadingPackages = new List<int>();
    #endregion
    /// <summary>
    /// Server packs keep their icon at ROOT_PATH/&lt;pack number&gt;/icon.png, where the pack
    /// number is the 1-based value from the server list.
    /// </summary>
    public const string ROOT_PATH = "http://content.example/PicCrossword";
    /// <summary>
    /// Server list that ReadFromURL fetches; each row gives pack number, name, purchased flag and
    /// coin price.
    /// </summary>
    public const string TEXTFILE_PATH = "http://content.example/PicCrossword/ServerCrossWordsDetails.txt";

    /// <summary>
    /// DownloadPackData downloads from URL and registers packNum, while Completed and Update act on
    /// packNo, so both must name the same pack before StartMyThread is posted.
    /// </summary>
    public static string URL;
    public static int packNo;

    private string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    /// <summary>
    /// One static client shared by every download; Awake attaches the progress and completion
    /// handlers to it.
    /// </summary>
    private static WebClient webClient = new WebClient();

    /// <summary>
    /// Started just before a WebClient download so ProgressChanged can divide the bytes received by
    /// the elapsed time.
    /// </summary>
    private static Stopwatch sw;

    /// <summary>
    /// Set by Completed on the WebClient callback thread and cleared by Update on the main thread,
    /// because scene lookups, Destroy and alerts in Unity must run on the main thread.
    /// </summary>
    private static bool isDownloaded = false;
    private static bool downloadStatus;

    /// <summary>
    /// Both paths are set to File.DataPath() in Awake. The WebClient writes the archive to
    /// LocalPath, and Completed unpacks it into PersistentPath + "Packs/".
    /// </summary>
    public static string LocalPath;
    private static string PersistentPath;

    private static GameObject progressBar;
    private static GameObject progressIndicator;

    /// <summary>
    /// Download progress in percent (0 to 100) from ProgressChanged, set back to 0 when a download
    /// finishes or fails.
    /// </summary>
    public static int downloadData = 0;
    /// <summary>
    /// Readable speed such as "512.00 kb/s", empty while no WebClient download is running.
    /// </summary>
    public static string DownLoadSpeed = string.Empty;
    /// <summary>
    /// Set back to false on every Start.
    /// </summary>
    public static bool firstTimeAdDisp;

    public static Vector2 MessageOffset
    {
        get { return messageOffset; }
    }

    /// <summary>
    /// Finishes a pack whose archive is already at File.DataPath()/&lt;index+1&gt;.bz, taking the
    /// first entry of DownloadingPackages as that pack. For index 2 it unpacks "3.bz" into Packs/,
    /// deletes the archive, marks the pack present, rebuilds its puzzle lists and updates the
    /// "Pack3" object in the scene.
    /// </summary>
    void DownloadFileCompleted(object sender, AsyncCompletedEventArgs Eventargs)
    {
        int tDownindex = DownloadingPackages[0];
        Compression decompressor = new Compression();
        // Unpacking has to come before ReadImageFromFolder, which reads PuzzleMaster.txt and
        // PuzzleRandom.txt from Packs/<index+1>/.
        decompressor.UnpackFiles(File.DataPath() + "/" + (tDownindex + 1) + ".bz", File.DataPath() + "Packs/");
        System.IO.File.Delete(File.DataPath() + "/" + (tDownindex + 1) + ".bz");
        DownloadingPackages.Remove(tDownindex);

        // EveryPackInfo entries take the form "index,flag"; setSpecialRandomLists only loads
        // server packs whose flag parses to true.
        PlayerSelection.EveryPackInfo[tDownindex] = tDownindex + ",true";

        ReadImageFromFolder(tDownindex);

        string packPath = "Pack" + (tDownindex + 1);
        // Pack buttons are found by the name "Pack" plus the 1-based pack number.
        GameObject goPack = GameObject.Find(packPath);
        goPack.GetComponent<PackDetatils>().PackName.text = PlayerSelection.AllPacksNames[tDownindex];

        string downloadObjPath = packPath + "/Download";
        GameObject goDownLoad = GameObject.Find(downloadObjPath);
        // Removing the Download child object takes the download button off a pack that is now
        // installed.
        if (goDownLoad)
            Destroy(goDownLoad);
    }

    /// <summary>
    /// Runs before Start, so the handlers and paths are in place before any download can begin. It
    /// adds the handlers to the shared static client each time it runs.
    /// </summary>
    void Awake()
    {
        webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
        webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
        LocalPath = File.DataPath();
        PersistentPath = File.DataPath();
    }

    /// <summary>
    /// The call order matters. The save must be loaded before checking AreDefaultPacksAdded,
    /// built-in lists must exist before setSpecialRandomLists copies them, and UpdateVersion needs
    /// the Temp lists filled because it recomputes the high score from them.
    /// </summary>
    void Start()
    {
        PlayGameServices.authenticate();
        // Observers are registered by method name, so posting "StartMyThread" or "ReadFromURL"
        // calls the matching method on this object.
        NotificationCentre.AddObserver(this, "StartMyThread");
        NotificationCentre.AddObserver(this, "ReadFromURL");
        firstTimeAdDisp = false;
        GoogleMobileAdsScript.Me.RequestInterstitial(interstitialDisplayID);
        WPresage.Initialize();
        GoogleIAB.init(publicKey);

        // Sized by NO_OF_ANSWER_BOX, so it holds 10 entries, all zero.
        RevealedTile = new int[NO_OF_ANSWER_BOX];

        // First query after 8 seconds, then every 8 seconds for as long as this component is
        // active.
        InvokeRepeating("CheckIsProductAvailable", 8, 8);

        WinWords = File.ReadRecordsFromResources("Config/WinWords");

        // If no save exists or it fails to deserialize, PlayerSelection keeps the fresh
        // PlayerPrefeb from its field initializer.
        LoadPlayerPrefabs();

        // Runs only once per save, because AreDefaultPacksAdded is set and saved at the end of
        // this block.
        if (!PlayerSelection.AreDefaultPacksAdded)
        {
            PlayerSelection.AllPacksNames.Add("8 X 8 Grid");
            PlayerSelection.AllPacksNames.Add("10 X 10 Grid");
            PlayerSelection.AllPacksNames.Add("MOVIE");
            PlayerSelection.AllPacksNames.Add("RIDDLES");
            PlayerSelection.AllPacksNames.Add("ANIMALS");
            PlayerSelection.AllPacksNames.Add("FOOD");
            PlayerSelection.AllPacksNames.Add("CELEB LAST NAMES");
            PlayerSelection.AllPacksNames.Add("Sports");

            // All eight built-in packs are marked present ("index,true") because their content
            // comes from resources and needs no download.
            PlayerSelection.EveryPackInfo.Add("0,true");
            PlayerSelection.EveryPackInfo.Add("1,true");
            PlayerSelection.EveryPackInfo.Add("2,true");
            PlayerSelection.EveryPackInfo.Add("3,true");
            PlayerSelection.EveryPackInfo.Add("4,true");
            PlayerSelection.EveryPackInfo.Add("5,true");
            PlayerSelection.EveryPackInfo.Add("6,true");
            PlayerSelection.EveryPackInfo.Add("7,true");

            for (int i = 0; i < NO_OF_PACKS; i++)
                PlayerSelection.IsPurchasedPack.Add(true);

            // Sets coin prices by index. Indices 0 to 4 keep price level 2 and cost 0, index 5
            // costs 200, and indices 6 and 7 cost 300, giving [0,0,0,0,0,200,300,300].
            for (int i = 0; i < NO_OF_PACKS; i++)
            {
                int priceLevel = 2;

                if (i == 5) priceLevel = 0;
                else if (i > 5) priceLevel = 1;

                switch (priceLevel)
                {
                    case 0:
                        PlayerSelection.PurchaseCoins.Add(200);
                        break;

                    case 1:
                        PlayerSelection.PurchaseCoins.Add(300);
                        break;

                    case 2:
                        PlayerSelection.PurchaseCoins.Add(0);
                        break;
                }
            }

            // Packs 5 to 7 start as purchased in the loop above, and these lines replace that with
            // the save's own purchase flags.
            PlayerSelection.IsPurchasedPack[5] = PlayerSelection.isPurchagedFoodPack;            
            PlayerSelection.IsPurchasedPack[6] = PlayerSelection.isPurchagedCelebPack;            
            PlayerSelection.IsPurchasedPack[7] = PlayerSelection.isPurchagedSportsPack;

            PlayerSelection.AreDefaultPacksAdded = true;
            SavePlayerPrefabs();
        }

        StartGame(false);
        // Sizes the per-pack list arrays to the full pack count and loads any downloaded server
        // packs from disk.
        setSpecialRandomLists();

        if (PlayerSelection.ApplicationVersion < APPLICATION_VERSION)
            UpdateVersion();
        // Submits on every launch, whether or not a server check follows.
        Prime31.PlayGameServices.submitScore(LeaderBoardIdGP, PlayerSelection.HighScore);
        // TimeSpan.Days counts whole days, so 9 days and 23 hours since the last check does not
        // trigger one. In that branch ReadFromURL itself saves, checks completion and opens the
        // main menu, which is why those steps appear only in the else branch.
        if ((DateTime.Now - PlayerSelection.LastServerUpdateDate).Days >= 10)
        {
            StartCoroutine(ReadFromURL());
            if (GameEngine.IsInternetConnection())
            {
                // The date is stamped as soon as the check starts while the device is online, not
                // when the download succeeds; offline launches leave it alone so the next launch
                // tries again.
                PlayerSelection.LastServerUpdateDate = DateTime.Now;
                SavePlayerPrefabs();
            }
        }
        else
        {
            SavePlayerPrefabs();
            checkPackComplet();
            EtceteraAndroid.hideProgressDialog();
            UnityEngine.Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Resizes the four per-pack list arrays to AllPacksNames.Count. Existing lists are kept by
    /// reference and new indices get empty lists, so with 8 built-in and 2 server packs the arrays
    /// grow to length 10. If fewer names exist than lists, the extra lists are dropped.
    /// EveryPackInfo and PlayedPackLevels need an entry for every index from NO_OF_PACKS up.
    /// </summary>
    private void setSpecialRandomLists()
    {
        int allPackSize = PlayerSelection.AllPacksNames.Count;
        var newPuzzleDataRandom = new List<PuzzleData>[allPackSize];
        var newPuzzleDataSpeacial = new List<PuzzleData>[allPackSize];
        var newTempPuzzleDataRandom = new List<PuzzleData>[allPackSize];
        var newTempPuzzleDataSpeacial = new List<PuzzleData>[allPackSize];

        for (int i = 0; i < newPuzzleDataRandom.Length; i++)
        {
            if (i < PuzzleDataRandom.Length)
            {
                newPuzzleDataRandom[i] = PuzzleDataRandom[i];
                newPuzzleDataSpeacial[i] = PuzzleDataSpecial[i];
                newTempPuzzleDataRandom[i] = TempPuzzleDataRandom[i];
                newTempPuzzleDataSpeacial[i] = TempPuzzleDataSpecial[i];
            }
            else
            {
                newPuzzleDataRandom[i] = new List<PuzzleData>();
                newPuzzleDataSpeacial[i] = new List<PuzzleData>();
                newTempPuzzleDataRandom[i] = new List<PuzzleData>();
                newTempPuzzleDataSpeacial[i] = new List<PuzzleData>();
            }
        }
        PuzzleDataRandom = newPuzzleDataRandom;
        PuzzleDataSpecial = newPuzzleDataSpeacial;
        TempPuzzleDataRandom = newTempPuzzleDataRandom;
        TempPuzzleDataSpecial = newTempPuzzleDataSpeacial;

        // Only server packs (index 8 and up) are read here; built-in packs are loaded by
        // StartGame.
        for (int packIndex = NO_OF_PACKS; packIndex < newPuzzleDataRandom.Length; packIndex++)
        {
            // The second comma field is the presence flag, so an entry such as "8,false" means the
            // pack is listed but not yet downloaded and is skipped.
            if (Boolean.Parse(PlayerSelection.EveryPackInfo[packIndex].Split(',')[1]))
            {
                ReadImageFromFolder(packIndex);
                RemovePlayed(PlayerSelection.PlayedPackLevels[packIndex], packIndex);
            }
        }
    }

    /// <summary>
    /// Asks the store for the in-app products while the device is online; GS.Start invokes it
    /// every 8 seconds.
    /// </summary>
    void CheckIsProductAvailable()
    {
        if (GameEngine.IsInternetConnection())
            GoogleIAB.queryInventory(InAppUniqueIDs);
    }

    /// <summary>
    /// Starts DownloadPackData on a new thread. That method only begins an asynchronous download,
    /// so the thread ends soon after, and the work continues in ProgressChanged and Completed.
    /// </summary>
    void StartMyThread()
    {
        UnityEngine.Debug.Log("Starting Thread--------------------------------------------->");
        //Making new thread
        Thread downloadThread = new Thread(new ThreadStart(GS.DownloadPackData));
        //start thread
        downloadThread.Start();
    }

    /// <summary>
    /// Runs as a coroutine. Offline it skips the fetch but still saves, rebuilds lists, checks
    /// completion and shows "No updates available". New packs are recognised by name: a row whose
    /// name is not yet in AllPacksNames is appended to every parallel per-pack list.
    /// </summary>
    IEnumerator ReadFromURL()
    {
        bool checkUpdate = false;
        if (GameEngine.IsInternetConnection())
        {
            UnityEngine.Debug.Log("Read From URL:: Checking Before download start..........");
            loadingIndicator.SetActive(true);
            WWW www = new WWW(TEXTFILE_PATH);
            // Waits for the request to finish without blocking the frame.
            yield return www;
            UnityEngine.Debug.Log("Read From URL:: Download done: " + www.bytes.Length);
            try
            {
                List<List<string>> dataList = File.ReadFileServer(www.text, true);
                foreach (List<string> data in dataList)
                {
                    // Because new packs are appended, list position must match the server pack
                    // number minus 1. For example, row 9 named FOO, unpurchased, costing 250 adds
                    // "8,false", "FOO", false and 250 at index 8 and fetches its icon from
                    // ROOT_PATH/9/icon.png.
                    if (!PlayerSelection.AllPacksNames.Contains(data[1]))
                    {
                        bool isPurchased = bool.Parse(data[2]);
                        float purchaseCoins = float.Parse(data[3]);
                        // Any new pack makes the final alert report "Update completed".
                        checkUpdate = true;
                        PlayerSelection.EveryPackInfo.Add(int.Parse(data[0]) - 1 + ",false");
                        PlayerSelection.AllPacksNames.Add(data[1]);

                        PlayerSelection.IsPurchasedPack.Add(isPurchased);
                        PlayerSelection.PurchaseCoins.Add(purchaseCoins);

                        // Downoading Icon
                        StartCoroutine(DownloadIcon(ROOT_PATH + "/" + data[0] +"/icon.png", int.Parse(data[0]) - 1));
                    }
                }
            }
            catch (Exception tEx)
            {
                // A row that fails to parse stops the loop, but packs appended before it stay in
                // the lists.
                UnityEngine.Debug.Log(tEx.Message + (tEx.InnerException != null ? tEx.InnerException.Message : string.Empty));
            }
            // UpdateVersion must come before setSpecialRandomLists, because it extends the
            // per-pack save arrays (such as PlayedPackLevels) to the new pack count, and
            // setSpecialRandomLists reads them for each new index.
            UpdateVersion();
            UnityEngine.Debug.Log("Read From URL:: Checking Complete........");
        }
        // Saves in both the online and offline paths, so pack lists appended above are kept.
        SavePlayerPrefabs();

        //setting rardom list for SpecialPacks
        setSpecialRandomLists();
        checkPackComplet();
        loadingIndicator.SetActive(false);

        if (checkUpdate)
        {
            EtceteraAndroid.showAlert("Pic Crossword", "Update completed", "Ok");
        }
        else
        {
            EtceteraAndroid.showAlert("Pic Crossword", "No updates available", "Ok");
        }

        // When IsCheckForUpdates is set, the player stays in the current scene after a manual
        // check. It is cleared afterwards so that the next startup check opens the main menu as
        // usual.
        if (!IsCheckForUpdates)
        {
            UnityEngine.Application.LoadLevel("MainMenu");
        }
        IsCheckForUpdates = false;
    }

    /// <summary>
    /// Called on a worker thread by StartMyThread. DownloadFileAsync returns at once, and progress
    /// and completion come through the handlers Awake attached.
    /// </summary>
    public static void DownloadPackData()
    {
        DownloadingPackages.Add(packNum);
        try
        {
            //start counting time
            sw = new Stopwatch();
            sw.Start();

            DownLoadSpeed = string.Empty;

            //start downloading
            webClient.DownloadFileAsync(new Uri(URL), LocalPath);
        }
        catch (Exception tEx)
        {
            UnityEngine.Debug.Log(tEx.Message);
            sw.Reset();
            // Undoes the registration so the pack is not left marked as downloading after a failed
            // start.
            DownloadingPackages.Remove(packNum);
        }
    }

    //calculate progress
    void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        downloadStatus = true;

        //receive downloaded byte
        downloadData = e.ProgressPercentage;

        //calculate download speed.
        double kbPerSecond = e.BytesReceived / 1024d / sw.Elapsed.TotalSeconds;
        string speedFormat = kbPerSecond < 1024 ? "{0} kb/s" : "{0} mb/s";
        var shownSpeed = kbPerSecond < 1024 ? kbPerSecond : kbPerSecond / 1024;
        DownLoadSpeed = string.Format(speedFormat, shownSpeed.ToString("0.00"));
    }

    //finished upload
    void Completed(object sender, AsyncCompletedEventArgs e)
    {
        if (e.Error != null || e.Cancelled)
        {
            DownloadingPackages.Remove(packNo);
            downloadData = 0;
            return;
        }

        /* Compression */
        Compression decompressor = new Compression();

        decompressor.UnpackFiles(LocalPath, PersistentPath + "Packs/");

        System.IO.File.Delete(LocalPath);

        DownloadingPackages.Remove(packNo);

        // Marking the pack "packNo,true" lets setSpecialRandomLists load it from disk on later
        // launches.
        PlayerSelection.EveryPackInfo[packNo] = packNo + ",true";

        isDownloaded = true;

        sw.Reset();
        DownLoadSpeed = string.Empty;
        downloadData = 0;
	}

	/// <summary>
	/// Checks the completion flag every frame. The flag is cleared before the work so that one
	/// finished download is handled only once.
	/// </summary>
	void Update()
	{
		if (isDownloaded) 
		{
            isDownloaded = false;
			ReadImageFromFolder(packNo);

			string packPath = "Pack" + (packNo + 1);
			GameObject goPack = GameObject.Find(packPath);
            // Unlike the other pack-finishing paths, this one checks that the pack object exists,
            // so it also works when the pack screen is not loaded.
            if(goPack)
            {
                goPack.GetComponent<PackDetatils>().DownLoadtext.text = string.Empty;
                goPack.GetComponent<PackDetatils>().DownLoadBG.SetActive(false);
            }
			
			string downloadObjPath = packPath + "/Download";
			GameObject goDownLoad = GameObject.Find(downloadObjPath);

			if (goDownLoad)
				Destroy(goDownLoad);

			EtceteraAndroid.showAlert("Success", "Pack has been successfully downloaded", "Ok");
		}
	}

    /// <summary>
    /// Main-thread coroutine that downloads a pack in one request. Offline it does nothing and
    /// registers nothing. For packNo 9 it writes "10.bz" under the data path, unpacks it into
    /// Packs/, deletes it, marks "9,true", rebuilds the lists and updates the scene object
    /// "Pack10".
    /// </summary>
    public IEnumerator PackDataFromURL(string URL, int packNo)
    {
        if (GameEngine.IsInternetConnection())
        {
            DownloadingPackages.Add(packNo);
            // Sends the scene name of the pack button so listeners can show progress on that
            // button.
            NotificationCentre.PostNotification(new Notification(this, "ShowDownloadProgress", "Pack" + (packNo + 1)));
            WWW www = new WWW(URL);
            yield return www;

            // On a request error the pack is unregistered and nothing is written, so its presence
            // flag stays false.
            if (www.error != null)
            {
                DownloadingPackages.Remove(packNo);
                yield break;
            }

            byte[] data = www.bytes;

            /* Compression */
            File.WriteFile(File.DataPath() + "/", (packNo + 1) + ".bz", data);

            Compression decompressor = new Compression();

            decompressor.UnpackFiles(File.DataPath() + "/" + (packNo + 1) + ".bz", File.DataPath() + "Packs/");

            System.IO.File.Delete(File.DataPath() + "/" + (packNo + 1) + ".bz");
            DownloadingPackages.Remove(packNo);

            PlayerSelection.EveryPackInfo[packNo] = packNo + ",true";

            ReadImageFromFolder(packNo);

            string packPath = "Pack" + (packNo + 1);
            GameObject goPack = GameObject.Find(packPath);
            goPack.GetComponent<PackDetatils>().PackName.text = PlayerSelection.AllPacksNames[packNo];

            string downloadObjPath = packPath + "/Download";
            GameObject goDownLoad = GameObject.Find(downloadObjPath);
            if (goDownLoad)
                Destroy(goDownLoad);
        }
    }

    /// <summary>
    /// Saves a server pack's icon under Packs/&lt;packNo+1&gt;/icon.jpg. The image is PNG-encoded
    /// regardless of the file name, and a "setTheIcon" notification carrying the 0-based pack
    /// number follows. Offline it does nothing.
    /// </summary>
    private IEnumerator DownloadIcon(string URL, int packNo)
    {
        UnityEngine.Debug.Log(URL);
        if (GameEngine.IsInternetConnection())
        {
            WWW www = new WWW(URL);
            yield return www;
            File.WriteFile(File.DataPath() + "Packs/" + (packNo + 1) + "/", "icon.jpg", www.texture.EncodeToPNG());
            NotificationCentre.PostNotification(new Notification(this, "setTheIcon", packNo.ToString()));
        }
    }

    /// <summary>
    /// Rebuilds HighScore from scratch from the played lists of packs 0 to oldPacks-1. For each
    /// pack with more than one played entry, every entry except the last earns 10 points plus the
    /// word count of the matching puzzle in the Temp lists. For example, three played entries whose
    /// first two have 5 and 6 words give 2*10 + 5 + 6 = 31. PlayedPackLevels and the Temp arrays
    /// need at least oldPacks entries.
    /// </summary>
    public void UpdateHighScore(int oldPacks)
    {
        PlayerSelection.HighScore = 0;
        for (int i = 0; i < oldPacks; i++)
        {
            if (PlayerSelection.PlayedPackLevels[i].Count > 1)
            {
                PlayerSelection.HighScore += (PlayerSelection.PlayedPackLevels[i].Count - 1) * 10;
                for (int x = 0; x < PlayerSelection.PlayedPackLevels[i].Count - 1; x++)
                {
                    for (int y = 0; y < TempPuzzleDataRandom[i].Count; y++)
                    {
                        if (PlayerSelection.PlayedPackLevels[i][x].Key == TempPuzzleDataRandom[i][y].Key)
                        {
                            PlayerSelection.HighScore = PlayerSelection.HighScore + (TempPuzzleDataRandom[i][y].WordList.Count);
                        }
                    }

                    for (int y = 0; y < TempPuzzleDataSpecial[i].Count; y++)
                    {
                        if (PlayerSelection.PlayedPackLevels[i][x].Key == TempPuzzleDataSpecial[i][y].Key)
                        {
                            PlayerSelection.HighScore = PlayerSelection.HighScore + (TempPuzzleDataSpecial[i][y].WordList.Count);
                        }
                    }
                }
            }
        }
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Copies the single-pack progress fields into index 0 of the per-pack arrays. UpdateVersion
    /// calls it only for saves older than version 2.
    /// </summary>
    public void UpdatePackOne()
    {
        PlayerSelection.CurrentUnansweredPackLevel[0] = PlayerSelection.CurrentUnanswerdLevel;
        PlayerSelection.PlayedPackLevels[0] = PlayerSelection.PlayedLevels;
        PlayerSelection.CurrentPackLevel[0] = PlayerSelection.CurrentLevel;
        PlayerSelection.TotalPackLevels[0] = PlayerSelection.TotalLevels;
        PlayerSelection.isRevealPackCrossWord[0] = PlayerSelection.isRevealCrossWord;
        PlayerSelection.tempPackLevel[0] = PlayerSelection.tempLevel;
    }

    /// <summary>
    /// Loads all eight built-in packs in index order, then strips played puzzles from each.
    /// </summary>
    public void StartGame(bool isDownload)
    {
        ReadImageFromFolder();
        ReadImageFromFolderPack2();
        ReadImageFromFolderPack3();
        ReadImageFromFolderPack4();
        ReadImageFromFolderPack5();
        ReadImageFromFolderPack6();
        ReadImageFromFolderPack7();
        ReadImageFromFolderPack8();

        for (int i = 0; i < NO_OF_PACKS; i++)
        {
            RemovePlayed(PlayerSelection.PlayedPackLevels[i], i);
        }
    }

    /// <summary>
    /// Migrates the save. oldPacks is the current length of the per-pack arrays and newPacks is the
    /// number of known pack names. When the count grows, for example from 8 to 10, eight parallel
    /// arrays are rebuilt: old entries are copied and indices 8 and 9 start at level 1 of 1, with
    /// no current puzzle, an empty played list, not completed, and isAnyPacksAdded true. The arrays
    /// never shrink.
    /// </summary>
    public void UpdateVersion()
    {
        if (PlayerSelection.ApplicationVersion < 2f)
        {
            UpdatePackOne();
        }

        int oldPacks = PlayerSelection.CurrentPackLevel.Length;
        PlayerSelection.NoOfOldPacks = oldPacks;
        PlayerSelection.NoOfPacks = PlayerSelection.AllPacksNames.Count;
        SavePlayerPrefabs();
        int newPacks = PlayerSelection.NoOfPacks;

        if (oldPacks < newPacks)
        {
            var currentPackLevel = new float[newPacks];
            var totalPackLevels = new float[newPacks];
            var currentUnansweredPackLevel = new PuzzleData[newPacks];
            var isRevealPackCrossWord = new bool[newPacks];
            var playedPackLevels = new List<PuzzleData>[newPacks];
            var tempPackLevel = new int[newPacks];
            var isPackCompleted = new bool[newPacks];
            var isAnyPacksAdded = new bool[newPacks];

			for (int i = 0; i < newPacks; i++) 
			{
				if (i < oldPacks) 
				{
					currentPackLevel [i] = PlayerSelection.CurrentPackLevel [i];
					totalPackLevels [i] = PlayerSelection.TotalPackLevels [i];
					currentUnansweredPackLevel [i] = PlayerSelection.CurrentUnansweredPackLevel [i];
					isRevealPackCrossWord [i] = PlayerSelection.isRevealPackCrossWord [i];
					playedPackLevels [i] = PlayerSelection.PlayedPackLevels [i];
					tempPackLevel [i] = PlayerSelection.tempPackLevel [i];
					isPackCompleted [i] = PlayerSelection.IsPackCompleted [i];
					isAnyPacksAdded [i] = PlayerSelection.isAnyPacksAdded [i];
				} 
				else 
				{
					currentPackLevel[i] = 1;
					totalPackLevels[i] = 1;
					currentUnansweredPackLevel[i] = null;
					isRevealPackCrossWord[i] = false;
					playedPackLevels[i] = new List<PuzzleData>();
					tempPackLevel[i] = 0;
					isPackCompleted[i] = false;
					isAnyPacksAdded[i] = true;
				}
			}
            PlayerSelection.CurrentPackLevel = currentPackLevel;
            PlayerSelection.TotalPackLevels = totalPackLevels;
            PlayerSelection.CurrentUnansweredPackLevel = currentUnansweredPackLevel;
            PlayerSelection.isRevealPackCrossWord = isRevealPackCrossWord;
            PlayerSelection.PlayedPackLevels = playedPackLevels;
            PlayerSelection.tempPackLevel = tempPackLevel;
            PlayerSelection.IsPackCompleted = isPackCompleted;
            PlayerSelection.isAnyPacksAdded = isAnyPacksAdded;
        }

        // The length check guards index 8. For puzzle 3 of that pack, when two specific answers
        // are already revealed and a third is missing, it adds the third and rewrites the first
        // horizontal clue entry to match, so the saved state agrees with the puzzle.
        if (PlayerSelection.CurrentUnansweredPackLevel.Length >= 9)
        {
            if (PlayerSelection.CurrentUnansweredPackLevel[8] != null &&
                PlayerSelection.CurrentUnansweredPackLevel[8].PuzzleNo == 3 &&
                PlayerSelection.CurrentUnansweredPackLevel[8].RevealedAnswers.Contains("NBC") &&
                PlayerSelection.CurrentUnansweredPackLevel[8].RevealedAnswers.Contains("PHILIPS") &&
                !PlayerSelection.CurrentUnansweredPackLevel[8].RevealedAnswers.Contains("BP"))
            {
                PlayerSelection.CurrentUnansweredPackLevel[8].RevealedAnswers.Add("BP");
                PlayerSelection.CurrentUnansweredPackLevel[8].horizontalAnswer[0] = "5.BP";
            }
        }

        // Stamping the version makes Start skip the migration on later launches until
        // APPLICATION_VERSION rises.
        PlayerSelection.ApplicationVersion = APPLICATION_VERSION;
        // Passes the full pack count, so the score covers built-in and server packs; the Temp
        // lists must already be filled at this point.
        UpdateHighScore(TempPuzzleDataRandom.Length);
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Checks the eight built-in packs only. A pack counts as completed once its current level is
    /// past its total: with 40 levels, a current level of 41 completes it and 40 does not. The save
    /// is written on every iteration.
    /// </summary>
    public void checkPackComplet()
    {
        for (int i = 0; i < NO_OF_PACKS; i++)
        {
            if (PlayerSelection.CurrentPackLevel[i] > PlayerSelection.TotalPackLevels[i])
            {
                PlayerSelection.IsPackCompleted[i] = true;
                SavePlayerPrefabs();
            }
            else
            {
                PlayerSelection.IsPackCompleted[i] = false;
                SavePlayerPrefabs();
            }
        }
    }

    /// <summary>
    /// Loads a downloaded pack from the tab-separated files in Packs/&lt;packNo+1&gt;/. Master rows
    /// give the puzzle id in column 0 and an optional type in column 1, and word rows are matched
    /// on column 0. Puzzles with no word rows are skipped. A blank type sends the puzzle to the
    /// Random lists with type -1, and any other value sends it to the Special lists.
    /// </summary>
    public void ReadImageFromFolder(int packNo)
    {
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        // The four lists for this pack are replaced first, so loading a pack again does not
        // duplicate its puzzles.
        PuzzleDataRandom[packNo] = new List<PuzzleData>();
        PuzzleDataSpecial[packNo] = new List<PuzzleData>();
        TempPuzzleDataRandom[packNo] = new List<PuzzleData>();
        TempPuzzleDataSpecial[packNo] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        string puzzleMaster = File.DataPath() + "Packs/" + (packNo + 1) + "/PuzzleMaster.txt";
        string puzzleRandom = File.DataPath() + "Packs/" + (packNo + 1) + "/PuzzleRandom.txt";

        puzzles = File.ReadFileServer(puzzleMaster, "\t");
        puzzleWords = File.ReadFileServer(puzzleRandom, "\t");

        UnityEngine.Debug.Log(puzzleWords.Count);

        tRecordCount = puzzles.Count;
        UnityEngine.Debug.Log(string.Format(@"Total Puzzle Founds: " + tRecordCount));
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            UnityEngine.Debug.Log(puzzles[tIndex][0] + " : Value");
            tPuzzleID = int.Parse(puzzles[tIndex][0].Trim());

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if(filterData.Count>0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    // The same PuzzleData object goes into both the working list and its Temp
                    // copy, so RemovePlayed can drop it from one while the other keeps it.
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[packNo].Add(tempPuzzleData);
                    TempPuzzleDataSpecial[packNo].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[packNo].Add(tempPuzzleData);
                    TempPuzzleDataRandom[packNo].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[packNo].Count +
             PuzzleDataSpecial[packNo].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[packNo] = PuzzleDataRandom[packNo].Count + PuzzleDataSpecial[packNo].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[packNo], packNo);
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Loads built-in pack 0 from the resources Config/PuzzleMaster and Config/PuzzleRandom, using
    /// the same row layout and Random/Special split as the disk loader.
    /// </summary>
    public void ReadImageFromFolder()
    {
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[0] = new List<PuzzleData>();
        PuzzleDataSpecial[0] = new List<PuzzleData>();
        TempPuzzleDataRandom[0] = new List<PuzzleData>();
        TempPuzzleDataSpecial[0] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMaster", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandom", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[0].Add(tempPuzzleData);
					TempPuzzleDataSpecial[0].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[0].Add(tempPuzzleData);
					TempPuzzleDataRandom[0].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[0].Count +
             PuzzleDataSpecial[0].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[0] = PuzzleDataRandom[0].Count + PuzzleDataSpecial[0].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[0], 0);
        SavePlayerPrefabs();
    }
    /// <summary>
    /// Built-in pack index 1, read from Config/PuzzleMasterNew and Config/PuzzleRandomNew; its
    /// total level count is the number of puzzles that have word rows.
    /// </summary>
    public void ReadImageFromFolderPack2()
    {
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[1] = new List<PuzzleData>();
        PuzzleDataSpecial[1] = new List<PuzzleData>();
        TempPuzzleDataRandom[1] = new List<PuzzleData>();
        TempPuzzleDataSpecial[1] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterNew", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomNew", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[1].Add(tempPuzzleData);
					TempPuzzleDataSpecial[1].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[1].Add(tempPuzzleData);
					TempPuzzleDataRandom[1].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[1].Count +
             PuzzleDataSpecial[1].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[1] = PuzzleDataRandom[1].Count + PuzzleDataSpecial[1].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[1], 1);
        SavePlayerPrefabs();
    }
    /// <summary>
    /// Built-in pack index 2, read from Config/PuzzleMasterPack3 and Config/PuzzleRandomPack3.
    /// </summary>
    public void ReadImageFromFolderPack3()
    {
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[2] = new List<PuzzleData>();
        PuzzleDataSpecial[2] = new List<PuzzleData>();
		TempPuzzleDataRandom[2] = new List<PuzzleData>();
		TempPuzzleDataSpecial[2] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack3", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack3", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[2].Add(tempPuzzleData);
					TempPuzzleDataSpecial[2].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[2].Add(tempPuzzleData);
					TempPuzzleDataRandom[2].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[2].Count +
             PuzzleDataSpecial[2].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[2] = PuzzleDataRandom[2].Count + PuzzleDataSpecial[2].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[2], 2);
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Built-in pack index 3. Apart from the usual lists, every loaded puzzle is also appended to
    /// TempPuzzleDataRiddle. The save is written once before loading and again after RemovePlayed.
    /// </summary>
    public void ReadImageFromFolderPack4()
    {
        SavePlayerPrefabs();
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[3] = new List<PuzzleData>();
        PuzzleDataSpecial[3] = new List<PuzzleData>();
        TempPuzzleDataRandom[3] = new List<PuzzleData>();
        TempPuzzleDataSpecial[3] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack4", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack4", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[3].Add(tempPuzzleData);
					TempPuzzleDataSpecial[3].Add(tempPuzzleData);
                    TempPuzzleDataRiddle.Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[3].Add(tempPuzzleData);
					TempPuzzleDataRandom[3].Add(tempPuzzleData);
                    TempPuzzleDataRiddle.Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[3].Count +
             PuzzleDataSpecial[3].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[3] = PuzzleDataRandom[3].Count + PuzzleDataSpecial[3].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[3], 3);
        SavePlayerPrefabs();
    }
    /// <summary>
    /// Built-in pack index 4, read from the Pack5 resources. A master row whose column 1 is blank
    /// yields a Random puzzle with type -1.
    /// </summary>
    public void ReadImageFromFolderPack5()
    {
        SavePlayerPrefabs();
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[4] = new List<PuzzleData>();
        PuzzleDataSpecial[4] = new List<PuzzleData>();
        TempPuzzleDataRandom[4] = new List<PuzzleData>();
        TempPuzzleDataSpecial[4] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack5", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack5", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[4].Add(tempPuzzleData);
					TempPuzzleDataSpecial[4].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[4].Add(tempPuzzleData);
					TempPuzzleDataRandom[4].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[4].Count +
             PuzzleDataSpecial[4].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[4] = PuzzleDataRandom[4].Count + PuzzleDataSpecial[4].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[4], 4);
        SavePlayerPrefabs();
    }
    /// <summary>
    /// Built-in pack index 5, read from the Pack6 resources. Its price and purchase flag are set
    /// separately in Start.
    /// </summary>
    public void ReadImageFromFolderPack6()
    {
        SavePlayerPrefabs();
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[5] = new List<PuzzleData>();
        PuzzleDataSpecial[5] = new List<PuzzleData>();
        TempPuzzleDataRandom[5] = new List<PuzzleData>();
        TempPuzzleDataSpecial[5] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack6", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack6", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[5].Add(tempPuzzleData);
					TempPuzzleDataSpecial[5].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[5].Add(tempPuzzleData);
					TempPuzzleDataRandom[5].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[5].Count +
             PuzzleDataSpecial[5].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[5] = PuzzleDataRandom[5].Count + PuzzleDataSpecial[5].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[5], 5);
        SavePlayerPrefabs();
    }
    /// <summary>
    /// Built-in pack index 6, read from the Pack7 resources.
    /// </summary>
    public void ReadImageFromFolderPack7()
    {
        SavePlayerPrefabs();
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[6] = new List<PuzzleData>();
        PuzzleDataSpecial[6] = new List<PuzzleData>();
        TempPuzzleDataRandom[6] = new List<PuzzleData>();
        TempPuzzleDataSpecial[6] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack7", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack7", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[6].Add(tempPuzzleData);
					TempPuzzleDataSpecial[6].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[6].Add(tempPuzzleData);
					TempPuzzleDataRandom[6].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[6].Count +
             PuzzleDataSpecial[6].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[6] = PuzzleDataRandom[6].Count + PuzzleDataSpecial[6].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[6], 6);
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Built-in pack index 7, read from the Pack8 resources, the last of the fixed NO_OF_PACKS
    /// indices.
    /// </summary>
    public void ReadImageFromFolderPack8()
    {
        SavePlayerPrefabs();
        List<List<string>> puzzles = new List<List<string>>();
        List<List<string>> puzzleWords = new List<List<string>>();
        List<List<string>> filterData = new List<List<string>>();
        PuzzleDataRandom[7] = new List<PuzzleData>();
        PuzzleDataSpecial[7] = new List<PuzzleData>();
        TempPuzzleDataRandom[7] = new List<PuzzleData>();
        TempPuzzleDataSpecial[7] = new List<PuzzleData>();

        PuzzleData tempPuzzleData;
        float tRecordCount;
        int tPuzzleID = -1;
        int tPuzzleType = 0;

        puzzles = File.GetDataFromResources("Config/PuzzleMasterPack8", '\t');
        puzzleWords = File.GetDataFromResources("Config/PuzzleRandomPack8", '\t');

        tRecordCount = puzzles.Count;
        for (int tIndex = 0; tIndex < tRecordCount; tIndex++)
        {
            tPuzzleID = int.Parse(puzzles[tIndex][0]);

            tempPuzzleData = null;
            filterData = new List<List<string>>();
            filterData = File.SearchRecoredFromData(puzzleWords, tPuzzleID.ToString(), 0, IxlaVel.Gaming.Engine.SearchOption.Equal);
            if (filterData.Count > 0)
            {
                if (!string.IsNullOrEmpty(puzzles[tIndex][1]))
                {
                    tPuzzleType = int.Parse(puzzles[tIndex][1]);
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataSpecial[7].Add(tempPuzzleData);
					TempPuzzleDataSpecial[7].Add(tempPuzzleData);
                }
                else
                {
                    tPuzzleType = -1;
                    tempPuzzleData = new PuzzleData(tPuzzleID, tPuzzleType);
                    FillPuzzleData(tempPuzzleData, filterData);
                    PuzzleDataRandom[7].Add(tempPuzzleData);
					TempPuzzleDataRandom[7].Add(tempPuzzleData);
                }
            }
            else
            {
                tPuzzleID = -1;
            }
        }

        // Updating count for total locked packs
        if ((PuzzleDataRandom[7].Count +
             PuzzleDataSpecial[7].Count) > 0)
        {
            PlayerSelection.IsLevelDownload = true;
            PlayerSelection.TotalPackLevels[7] = PuzzleDataRandom[7].Count + PuzzleDataSpecial[7].Count;
        }

        RemovePlayed(PlayerSelection.PlayedPackLevels[7], 7);
        SavePlayerPrefabs();
    }

    /// <summary>
    /// Fills the puzzle data.
    /// </summary>
    /// <param name="puzzle">Puzzle.</param>
    /// <param name="puzzleWord">Puzzle word.</param>
    public void FillPuzzleData(IxlaVel.Gaming.CrossWord.PuzzleData puzzle, List<List<string>> puzzleWord)
    {
        // Builds four 10 by 10 grids. Answer, green-state and swipe cells start as "_", and
        // texture cells start as "UiTexTile".
        for (int i = 0; i < NO_OF_ANSWER_BOX; i++)
        {
            puzzle.PuzzleAnswer.Add(new List<string>());
            puzzle.GridTexture.Add(new List<string>());
            puzzle.IsGreenGrid.Add(new List<string>());

            // For hover effect on move through after complitions
            puzzle.SwipedList.Add(new List<string>());

            for (int j = 0; j < NO_OF_ANSWER_BOX; j++)
            {
                puzzle.PuzzleAnswer[i].Add("_");
                puzzle.GridTexture[i].Add("UiTexTile");
                puzzle.IsGreenGrid[i].Add("_");

                puzzle.SwipedList[i].Add("_");
            }
        }

        // Word rows hold puzzle number, row, column, image file name, answer and a direction flag
        // in columns 0 and 2 to 6; column 1 is not read.
        foreach (List<string> word in puzzleWord)
        {
            int rowIndex = 0;
            int columnIndex = 0;
            ImageData imgData = new ImageData();
            imgData.PuzzleNo = int.Parse(word[0]);
            imgData.Row = int.Parse(word[2]);
            imgData.Column = int.Parse(word[3]);
            imgData.Filename = word[4];
            imgData.Answer = word[5];

            if (word[6] == "1")
            {
                imgData.IsHorizontal = true;
            }
            else
            {
                imgData.IsHorizontal = false;
            }

            // Writes one letter per cell from the start position. For row 2, column 3 and answer
            // CAT, a horizontal word fills [2][3], [2][4] and [2][5], and a vertical one fills
            // [2][3], [3][3] and [4][3]. Crossing words share a cell, and the later word's letter
            // is the one kept. The start position plus the word length must stay within the
            // 10-cell grid, or the index throws.
            for (int i = 0; i < imgData.Answer.Length; i++)
            {
                puzzle.PuzzleAnswer[imgData.Row + rowIndex][imgData.Column + columnIndex] = imgData.Answer.ToCharArray()[i].ToString();

                if (imgData.IsHorizontal)
                {
                    columnIndex++;
                }
                else
                {
                    rowIndex++;
                }
            }

            puzzle.WordList.Add(imgData);
        }

        string gridText = string.Empty;
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                gridText = gridText + puzzle.PuzzleAnswer[i][j] + " ";
            }
            gridText += "\n";
        }
    }

    /// <summary>
    /// Removes the played.
    /// </summary>
    /// <param name="comperList">Comper list.</param>
    public static void RemovePlayed(List<PuzzleData> comperList, int currentPack)
    {
        foreach (PuzzleData p in comperList)
        {
            for (int i = PuzzleDataRandom[currentPack].Count - 1; i >= 0; i--)
            {
                if (PuzzleDataRandom[currentPack][i].Key == p.Key)
                {
                    PuzzleDataRandom[currentPack].RemoveAt(i);
                }
            }

            for (int i = PuzzleDataSpecial[currentPack].Count - 1; i >= 0; i--)
            {
                if (PuzzleDataSpecial[currentPack][i].Key == p.Key)
                {
                    PuzzleDataSpecial[currentPack].RemoveAt(i);
                }
            }
        }

        SavePlayerPrefabs();
    }

    /// <summary>
    /// Saves the player preferences.
    /// </summary>
    /// <returns><c>true</c>, if player prefabs was saved, <c>false</c> otherwise.</returns>
    public static bool SavePlayerPrefabs()
    {
        bool isSucess = false;
        try
        {
            string serializedPlayerData = string.Empty;

            serializedPlayerData = GameEngine.Serialize(typeof(PlayerPrefeb), PlayerSelection, SerializationType.XML);
            isSucess = GameEngine.SavePlayerData(GameCenterUserID, serializedPlayerData);
        }
        catch (Exception)
        {
            isSucess = false;
        }
        return isSucess;
    }

    /// <summary>
    /// Loads the player preferences.
    /// </summary>
    /// <returns><c>true</c>, if player prefabs was loaded, <c>false</c> otherwise.</returns>
    public static bool LoadPlayerPrefabs()
    {
        bool isSucess = false;
        try
        {
            // Retrive data form player prefeb.
            isPlayerDataFound = GameEngine.LoadPlayerData(GameCenterUserID, out currentPlayerPrefabs);
            // Geting Saved data for the player
            if (isPlayerDataFound)
            {
                PlayerPrefeb tempPlayerSelection = new PlayerPrefeb();
                tempPlayerSelection = (PlayerPrefeb)GameEngine.Deserialize(typeof(PlayerPrefeb), currentPlayerPrefabs, SerializationType.XML);
                if (tempPlayerSelection != null)
                {
                    PlayerSelection = tempPlayerSelection;
                    currentPlayerPrefabs = string.Empty;
                    isSucess = true;
                }
            }
        }
        catch
        {
            isSucess = false;
        }
        return isSucess;
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached while
    /// this object is active.
    /// </summary>
    void OnEnable()
    {
        // Listen to alert button events
        EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
    }

	void OnDisable()
	{
        // Remove the event handlers when leaving this scene so we don't get multiple fires if we
        // come back
        EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
    }

    private void DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs args)
    {
        UnityEngine.Debug.Log("completed");
    }

    /// <summary>
    /// Alerts the button clicked.
    /// </summary>
    /// <param name="text">Text.</param>
    void alertButtonClicked(string text)
    {
        // Is In Review
        if (IsInReview)
        {
            if (text == "OK!" || text == "Ok!" || text == "OK" || text == "Ok")
            {
                // Accepting the review prompt gives 100 coins once and records that the player has
                // rated.
                PlayerSelection.Coins = PlayerSelection.Coins + 100;
                PlayerSelection.IsAleradyRated = true;
                IsInReview = false;
                SavePlayerPrefabs();
            }
            if (text == "Cancel" || text == "CANCEL")
            {
                IsInReview = false;
            }
        }
        // Is Free Dwonload
        if (IsFreeDwonload)
        {
            if (text == "OK!" || text == "Ok!" || text == "OK" || text == "Ok")
            {
                UnityEngine.Application.OpenURL(FREE_DOWNLOAD_LINK);
                PlayerSelection.IsFreeGameDownloaded = true;
                IsFreeDwonload = false;
                SavePlayerPrefabs();
            }
            if (text == "Cancel" || text == "CANCEL")
            {
                IsFreeDwonload = false;
            }
        }
        // Is Packs Open
        if (IsPackUnlock)
        {
            if (text == "OK!" || text == "Ok!" || text == "OK" || text == "Ok")
            {
                // The flag is cleared before the coin check, so a failed purchase does not leave
                // the unlock pending.
                IsPackUnlock = false;
                // Compares coins with the price at packNum. With 350 coins and a price of 300, the
                // pack is bought and 50 coins remain. Otherwise an "In-Apps" popup is requested
                // instead.
                if (PlayerSelection.Coins >= PlayerSelection.PurchaseCoins[packNum])
                {
                    PlayerSelection.isAnyPacksAdded[packNum] = false;
                    PlayerSelection.IsPurchasedPack[packNum] = true;
                    PlayerSelection.Coins = PlayerSelection.Coins - PlayerSelection.PurchaseCoins[packNum];
                    NotificationCentre.PostNotification(new Notification(this, "ChangePack", new ButtonEventArgs(this, packNum.ToString(), this.gameObject)));
                }
                else
                    NotificationCentre.PostNotification(new Notification(this, "PopupIn", new ButtonEventArgs(this, "In-Apps", this.gameObject)));
                SavePlayerPrefabs();
            }
            if (text == "Cancel" || text == "CANCEL")
            {
                IsPackUnlock = false;
                // Cancelling the unlock returns input handling to the "Base" layer.
                GameEngine.CurrentLayer = "Base";
            }
        }
    }
}
