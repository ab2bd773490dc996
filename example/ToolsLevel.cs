using UnityEngine;

namespace Example
{
    /// <summary>
    /// The Tools level: the game's components that belong to no game level.
    /// </summary>
    public static class ToolsLevel
    {
        public static void Register()
        {
            Player.RegisterLevel("Tools", Tools);
        }

        static void Tools()
        {
        }
    }
}
