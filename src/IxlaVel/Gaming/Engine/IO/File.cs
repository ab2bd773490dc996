using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxlaVel.Gaming.Engine.IO
{
    /// <summary>
    /// Reads and writes the game's data files: rows of tab-separated text from the data folder, the
    /// server or Resources, and byte files under the persistent data path.
    /// </summary>
    public static class File
    {
        #region Custom Methods

        /// <summary>
        /// The persistent data path with a trailing "/".
        /// </summary>
        public static string DataPath()
        {
            return Application.persistentDataPath + "/";
        }

        /// <summary>
        /// Writes the bytes to folder + fileName, making the folder when it is missing.
        /// </summary>
        public static void WriteFile(string folder, string fileName, byte[] data)
        {
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllBytes(folder + fileName, data);
        }

        /// <summary>
        /// The rows of the file at the path, each split at the separator.
        /// </summary>
        public static List<List<string>> ReadFileServer(string path, string separator)
        {
            return Split(System.IO.File.ReadAllText(path), separator);
        }

        /// <summary>
        /// The rows of text already read, each split at tabs.
        /// </summary>
        public static List<List<string>> ReadFileServer(string text, bool isText)
        {
            return Split(text, "\t");
        }

        /// <summary>
        /// The rows of a text file in Resources, each split at the separator.
        /// </summary>
        public static List<List<string>> GetDataFromResources(string path, char separator)
        {
            TextAsset asset = (TextAsset)Resources.Load(path);
            return Split(asset.text, separator.ToString());
        }

        /// <summary>
        /// The non-empty lines of a text file in Resources.
        /// </summary>
        public static List<string> ReadRecordsFromResources(string path)
        {
            TextAsset asset = (TextAsset)Resources.Load(path);
            return Lines(asset.text).ToList();
        }

        /// <summary>
        /// The rows whose column equals the value.
        /// </summary>
        public static List<List<string>> SearchRecoredFromData(List<List<string>> data, string value, int column, SearchOption option)
        {
            return data.Where(row => column < row.Count && row[column] == value).ToList();
        }

        static List<List<string>> Split(string text, string separator)
        {
            return Lines(text).Select(line => line.Split(new[] { separator }, System.StringSplitOptions.None).ToList()).ToList();
        }

        static IEnumerable<string> Lines(string text)
        {
            return text.Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Length > 0);
        }

        #endregion
    }
}
