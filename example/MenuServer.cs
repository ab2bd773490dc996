using UnityEngine;

namespace Example
{
    /// <summary>
    /// The main menu's content server parts: the update check button and the best seller icon.
    /// </summary>
    public static class MenuServer
    {
        /// <summary>
        /// Btn_Update posts CheckForUpdates; Icon_BestSeller, whose renderer MenuActions gives the
        /// fetched icon, posts BestSeller. Both sit in the header row.
        /// </summary>
        public static void MainMenu(MenuActions menu, Camera gui, GameObject header)
        {
            Build.LabelledButton("Btn_Update", header.transform, 1, 0, 1.8f, 1.8f, "UPDATE", "Base", gui, Build.Event("CheckForUpdates", string.Empty));
            GameObject bestSeller = Build.Quad("Icon_BestSeller", header.transform, 3, 0, 1.8f, 1.8f);
            Build.Button(bestSeller, "Base", gui, Build.Event("BestSeller", string.Empty));
        }
    }
}
