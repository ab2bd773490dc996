using UnityEngine;

namespace Example
{
    /// <summary>
    /// The Tools level: the game's components that belong to no game level. CopyAndWriteFiles
    /// copies the pictures listed in Tools/list.txt of the data folder from Tools/Source/ to
    /// Tools/Copied/ under new names; SoundChange draws its start and pitch buttons.
    /// </summary>
    public static class ToolsLevel
    {
        public static void Register()
        {
            Player.RegisterLevel("Tools", Tools);
        }

        /// <summary>
        /// CopyAndWriteFiles with inspector values in the data folder (column 0 of the list names
        /// the source picture, column 1 the copy), and SoundChange with its AudioSource and clip.
        /// </summary>
        static void Tools()
        {
            CopyAndWriteFiles copy = new GameObject("CopyAndWriteFiles").AddComponent<CopyAndWriteFiles>();
            copy.TextFilePath = Player.DataPath + "/Tools/list.txt";
            copy.SourceRootPath = Player.DataPath + "/Tools/Source/";
            copy.DestinationPath = Player.DataPath + "/Tools/Copied/";
            copy.SourceIndex = 0;
            copy.DestinationIndex = 1;

            GameObject sound = new GameObject("SoundChange");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundChange>().playIt = new AudioClip("Tune");
        }
    }
}
