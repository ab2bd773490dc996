using UnityEngine;

namespace Example
{
    /// <summary>
    /// The main menu's content server parts: the update check button and the best seller icon.
    /// </summary>
    public static class MenuServer
    {
        public static void MainMenu(MenuActions menu, Camera gui, GameObject header)
        {
        }
    }
}
