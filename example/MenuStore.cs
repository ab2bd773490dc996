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
        /// The shared popups on the GUI camera, hidden until MenuActions brings them in.
        /// </summary>
        public static void Popups(MenuActions menu, Camera gui)
        {
            // In-Apps popup, hidden above the screen until PopupIn moves it to y 0.
            GameObject inApps = Build.Node("PInApps", null, 100, 20);
            menu.PInApps = inApps;
            menu.CoinText1 = Build.Text("CoinText1", inApps.transform, 0, 6, string.Empty);
            Build.LabelledButton("Btn_InAppsClose", inApps.transform, 6, 6, 1.8f, 1.8f, "CLOSE", "In-Apps", gui, Build.Event("PopupOut", "In-Apps"));
        }

        /// <summary>
        /// The main menu's own buttons.
        /// </summary>
        public static void MainMenu(MenuActions menu, Camera gui, GameObject header)
        {
        }
    }
}
