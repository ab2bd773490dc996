using IxlaVel.Gaming.Engine;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The Loading, MainMenu and Wait levels, built from the game's own classes with the objects,
    /// names, tags and inspector links the scripts look up.
    /// </summary>
    public static class MenuLevels
    {
        /// <summary>
        /// Default pack names as the menu's art shows them.
        /// </summary>
        static readonly string[] PackNames = { "8 X 8 Grid", "10 X 10 Grid", "MOVIE", "RIDDLES", "ANIMALS", "FOOD", "CELEB LAST NAMES", "Sports" };

        public static void Register()
        {
            Player.RegisterLevel("Loading", Loading);
            Player.RegisterLevel("MainMenu", MainMenu);
            Player.RegisterLevel("Wait", Wait);
        }

        /// <summary>
        /// GS with its loading indicator, kept for the whole run.
        /// </summary>
        static void Loading()
        {
            GameObject gs = new GameObject("GS");
            GS script = gs.AddComponent<GS>();
            script.loadingIndicator = Build.Text("LoadingIndicator", gs.transform, 0, 0, "Loading...").gameObject;
            script.loadingIndicator.SetActive(false);
            Object.DontDestroyOnLoad(gs);
        }

        /// <summary>
        /// Shows ChangeScene, which loads GS.NextLevel.
        /// </summary>
        static void Wait()
        {
            Build.Camera("Camera", "MainCamera", 0, 0, 14);
            Build.Text("Text_Wait", null, 0, 0, "Please wait...");
            new GameObject("ChangeScene").AddComponent<ChangeScene>();
        }

        /// <summary>
        /// The pack list on the scroll camera (x near 0), the header, popups and menu on the GUI
        /// camera (x near 100). Screen bands: header at the top, packs in the middle, menu bar at the
        /// bottom, so no two buttons share a screen point.
        /// </summary>
        static void MainMenu()
        {
            Camera gui = Build.Camera("GUICamera", "GUICamera", 100, 0, 14);
            Camera scroll = Build.Camera("ScrollCamera", "ScrollCam", 0, -1, 14);
            GameObject sound = new GameObject("SoundController");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundController>().SFXClips = Sounds();

            // Pack list: the scroll object under a root that slides to show the completed screen.
            GameObject root = Build.Node("PackScreens", null, 0, 0);
            GameObject packs = Build.Node("Packs", root.transform, -1.04f, 0);
            GameObject completedParent = Build.Node("CompletedPacks", root.transform, -16.04f, 0);
            MenuScroll menuScroll = packs.AddComponent<MenuScroll>();
            menuScroll.UseCamera = scroll;
            menuScroll.MinPos = 0;
            menuScroll.MaxPos = 5.39f;
            menuScroll.CompletedPacksParent = completedParent;
            menuScroll.PackPrefab = PackPrefab();
            menuScroll.CompletedPackPrefab = CompletedPackPrefab();
            menuScroll.ProgressDownloading = Player.CreatePrefab("ProgressDownloading");
            menuScroll.DefaultPacks = new GameObject[PackNames.Length];
            SetIsComplete marks = packs.AddComponent<SetIsComplete>();
            marks.packCompleted = new GameObject[PackNames.Length];
            marks.NewAdded = new GameObject[PackNames.Length];
            marks.CoinsLabel = new GameObject[3];
            for (int i = 0; i < PackNames.Length; i++)
            {
                GameObject pack = Build.Quad("Pack" + (i + 1), packs.transform, 0, 0, 4, 4, "PackTile");
                Build.Text("PackName", pack.transform, 0, 0.3f, PackNames[i]);
                Build.Button(pack, "Base", scroll, Build.Event("ChangePack", i.ToString()));
                marks.packCompleted[i] = Build.Text("Completed", pack.transform, 0, -0.3f, "COMPLETED").gameObject;
                marks.NewAdded[i] = Build.Text("New", pack.transform, 0.35f, 0.4f, "NEW").gameObject;
                marks.NewAdded[i].SetActive(false);
                if (i >= 5)
                {
                    marks.CoinsLabel[i - 5] = Build.Text("Price", pack.transform, 0, -0.1f, (i == 5 ? 200 : 300) + " Coins").gameObject;
                }
                menuScroll.DefaultPacks[i] = pack;
            }

            // Header: coins and the base-layer buttons.
            GameObject header = Build.Node("Header", null, 100, 12.5f);
            Build.Text("CoinsText", header.transform, -7, 0, string.Empty);
            header.AddComponent<UpdateCoins>().CoinsText = header.transform.Find("CoinsText").GetComponent<TextMesh>();
            Build.LabelledButton("Btn_Back", header.transform, 7, 0, 1.8f, 1.8f, "BACK", "Base", gui, Build.Event("ChangeScene", "MainMenu"));

            GameObject actions = new GameObject("MenuActions");
            MenuActions menu = actions.AddComponent<MenuActions>();
            actions.AddComponent<InApps>();
            menu.GUICam = gui;
            menu.CoinText = Build.Text("CoinText", header.transform, -5, 0, string.Empty);
            menu.btnVideoad_obj = Build.LabelledButton("Btn_Video", header.transform, -1, 0, 1.8f, 1.8f, "FREE COINS", "Base", gui, Build.Event("WatchVideoAd", string.Empty)).gameObject;
            menu.videoEnable = new Material("VideoEnable");
            menu.videoDisable = new Material("VideoDisable");

            MenuStore.Popups(menu, gui);
            MenuStore.MainMenu(menu, gui, header);
            MenuServer.MainMenu(menu, gui, header);
        }

        public static AudioClip[] Sounds()
        {
            return new[] { new AudioClip("Coins"), new AudioClip("Win"), new AudioClip("Tile"), new AudioClip("Pack"), new AudioClip("Reveal") };
        }

        /// <summary>
        /// A downloadable pack's tile: PackDetatils and its labels, ImageIcon and its Button.
        /// </summary>
        static GameObject PackPrefab()
        {
            GameObject pack = Player.CreatePrefab("PackPrefab");
            pack.transform.localScale = new Vector3(4, 4, 1);
            pack.AddComponent<MeshRenderer>().sharedMaterial = new Material("PackTile");
            PackDetatils details = pack.AddComponent<PackDetatils>();
            details.PackName = Build.Text("PackName", pack.transform, 0, 0.3f, string.Empty);
            details.DownLoadtext = Build.Text("DownLoadText", pack.transform, 0, -0.2f, string.Empty);
            details.PackCompleted = Build.Text("Completed", pack.transform, 0, -0.3f, "COMPLETED").gameObject;
            details.DownLoadBG = Build.Quad("DownLoadBG", pack.transform, 0, -0.2f, 0.8f, 0.2f);
            details.PurchaseLabel = Build.Text("Price", pack.transform, 0, -0.1f, "LOCKED").gameObject;
            details.NewLabel = Build.Text("New", pack.transform, 0.35f, 0.4f, "NEW").gameObject;
            details.NewLabel.SetActive(false);
            Build.Quad("ImageIcon", pack.transform, 0, 0.05f, 0.4f, 0.4f);
            Build.Button(pack, "Base", null, Build.Event("ChangePack", string.Empty));
            return pack;
        }

        /// <summary>
        /// The tile that leads to the completed packs screen.
        /// </summary>
        static GameObject CompletedPackPrefab()
        {
            GameObject pack = Player.CreatePrefab("CompletedPackPrefab");
            pack.transform.localScale = new Vector3(4, 4, 1);
            pack.AddComponent<MeshRenderer>().sharedMaterial = new Material("CompletedTile");
            Build.Text("Label", pack.transform, 0, 0, "COMPLETED PACKS");
            Build.Button(pack, "Base", null, Build.Event("ShowCompletedPacks", string.Empty));
            pack.name = "CompletedPacksTile";
            return pack;
        }
    }
}
