using IxlaVel.Gaming.Engine;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The popups the main menu and the GamePlay level share (In-Apps, Setting) and the main menu's
    /// store, settings, sharing and menu buttons.
    /// </summary>
    public static class MenuStore
    {
        /// <summary>
        /// The free game the store offers; Download opens it.
        /// </summary>
        const string FreeGameUrl = "market://details?id=com.example.freegame";

        /// <summary>
        /// The shared popups on the GUI camera, hidden until MenuActions brings them in: In-Apps
        /// above the screen, Setting scaled to nothing.
        /// </summary>
        public static void Popups(MenuActions menu, Camera gui)
        {
            // In-Apps popup, hidden above the screen until PopupIn moves it to y 0.
            GameObject inApps = Build.Node("PInApps", null, 100, 20);
            menu.PInApps = inApps;
            menu.CoinText1 = Build.Text("CoinText1", inApps.transform, 0, 6, string.Empty);
            Build.LabelledButton("Btn_InAppsClose", inApps.transform, 6, 6, 1.8f, 1.8f, "CLOSE", "In-Apps", gui, Build.Event("PopupOut", "In-Apps"));
            for (int i = 0; i < GS.InAppUniqueIDs.Length; i++)
            {
                string id = GS.InAppUniqueIDs[i];
                string product = id.Substring(id.IndexOf('.') + 1);
                Build.LabelledButton("Buy_" + product, inApps.transform, -4 + 4 * (i % 3), 3 - 3 * (i / 3), 1.8f, 1.8f, product.ToUpper(), "In-Apps", gui, Build.Event("PurchaseCoin", id));
            }
            Build.LabelledButton("Btn_Restore", inApps.transform, -4, -3, 1.8f, 1.8f, "RESTORE", "In-Apps", gui, Build.Event("RestorePurchase", string.Empty));
            // Download leaves the layer on LevelComplete (it was made for the level-complete
            // banner); closing the store after it brings the layer back.
            Build.LabelledButton("Btn_FreeGame", inApps.transform, 0, -3, 1.8f, 1.8f, "FREE GAME", "In-Apps", gui, Build.Event("Download", FreeGameUrl), Build.Event("PopupOut", "In-Apps"));

            // Setting popup at the centre; MenuActions.Start scales it to nothing and PopupIn
            // scales it back up.
            GameObject settings = Build.Node("PSetting", null, 100, 0);
            menu.PSetting = settings;
            menu.TSettings = settings.transform;
            Build.Text("Title", settings.transform, 0, 4, "SETTINGS");
            Build.Text("SoundText", settings.transform, -3, 1, "SOUND");
            // The switch's thumb slides between its two ends; a touch ending on it toggles sound.
            GameObject soundSwitch = Build.Quad("SoundSwitch", settings.transform, 1, 1, 2, 1, "SoundSwitch");
            GameObject thumb = Build.Quad("SoundButton", soundSwitch.transform, -0.44f, 0, 0.5f, 1, "SoundThumb");
            menu.SoundButton = thumb.transform;
            Build.LabelledButton("Btn_SettingsClose", settings.transform, 0, -3, 1.8f, 1.8f, "CLOSE", "Settings", gui, Build.Event("PopupOut", "Setting", true, 2));
        }

        /// <summary>
        /// The main menu's own buttons: settings and store in the header, sound, best seller and
        /// promotion on a second row, and the menu popup in the bottom band.
        /// </summary>
        public static void MainMenu(MenuActions menu, Camera gui, GameObject header)
        {
            Button settings = Build.LabelledButton("Btn_Settings", header.transform, -3, 0, 1.8f, 1.8f, "SETTINGS", "Base", gui, Build.Event("PopupIn", "Setting", true, 2));
            settings.ButtonTexture = settings.GetComponent<Renderer>().sharedMaterial.mainTexture;
            settings.ButtonHoverTexture = Build.Blank("Btn_SettingsHover");
            ChangeTextColor colour = settings.transform.Find("Label").gameObject.AddComponent<ChangeTextColor>();
            colour.differentColors = new[] { new Material("LabelNormal"), new Material("LabelHover") };
            colour.buttonObj = settings.gameObject;
            Build.LabelledButton("Btn_Store", header.transform, 5, 0, 1.8f, 1.8f, "SHOP", "Base", gui, Build.Event("PopupIn", "In-Apps"));

            GameObject row = Build.Node("Services", null, 100, 10.3f);
            Button sound = Build.LabelledButton("Btn_Sound", row.transform, -8, 0, 1.8f, 1.8f, "SOUND", "Base", gui, Build.Event("ChangeSoundToOn", string.Empty));
            menu.SoundButtonNew = sound.transform;
            menu.ForSound = new[] { new Material("SoundOn"), new Material("SoundOff") };
            Build.LabelledButton("Btn_BestSeller", row.transform, -6, 0, 1.8f, 1.8f, "BEST SELLER", "Base", gui, Build.Event("BestSeller", string.Empty));
            Build.LabelledButton("Btn_Promotion", row.transform, -4, 0, 1.8f, 1.8f, "+50 COINS", "Base", gui, Build.Event("PromotionalBestSeller", string.Empty));

            // MenuPopUp tweens its menus' local y and, once closed, puts the child menu back at
            // the world point (0, 0, 0.25), so the menus hang under a root at the world origin and
            // their items sit at x near 100, in the bottom band when open and below it when closed.
            GameObject popup = Build.Node("MenuPopUp", null, 0, 0);
            MenuPopUp menuPopUp = popup.AddComponent<MenuPopUp>();
            menuPopUp.mainMenu = Build.Node("MainMenuBar", popup.transform, 0, 0.3f);
            Build.Quad("MenuBar", menuPopUp.mainMenu.transform, 101, -17.5f, 16, 2.2f, "MenuBar");
            menuPopUp.childMenu = Build.Node("ChildMenu", popup.transform, 0, -1.5f);
            Transform items = menuPopUp.childMenu.transform;
            Build.LabelledButton("Btn_Share", items, 95, -17.2f, 1.8f, 1.8f, "SHARE", "Base", gui, Build.Event("ShareGame", string.Empty));
            Build.LabelledButton("Btn_ShareScore", items, 97, -17.2f, 1.8f, 1.8f, "SHARE SCORE", "Base", gui, Build.Event("ShareHighScore", string.Empty));
            Build.LabelledButton("Btn_Feedback", items, 99, -17.2f, 1.8f, 1.8f, "FEEDBACK", "Base", gui, Build.Event("SendFeedback", string.Empty));
            Build.LabelledButton("Btn_Privacy", items, 101, -17.2f, 1.8f, 1.8f, "PRIVACY", "Base", gui, Build.Event("PrivacyPolicy", string.Empty));
            Build.LabelledButton("Btn_Leaderboard", items, 103, -17.2f, 1.8f, 1.8f, "SCORES", "Base", gui, Build.Event("ShowGameCenter", string.Empty));
            menuPopUp.childMenu.SetActive(false);
            GameObject open = Build.Quad("Btn_Menu", popup.transform, 92, -13, 1.8f, 1.8f, "Btn_Menu");
            Build.Text("02_Menu", open.transform, 0, 0, "MENU");
            Build.Button(open, "Base", gui, Build.Event("popTheMenu", string.Empty));
        }
    }
}
