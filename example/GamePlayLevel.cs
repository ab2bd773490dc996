using UnityEngine;

namespace Example
{
    /// <summary>
    /// The GamePlay level.
    /// </summary>
    public static class GamePlayLevel
    {
        public static void Register()
        {
            Player.RegisterLevel("GamePlay", GamePlay);
        }

        static void GamePlay()
        {
            Build.Camera("Camera", "MainCamera", 0, 0, 14);
        }
    }
}
