using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Loads pictures from the data folder.
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// The image file in the folder as a texture named after the file, or null when it is not
        /// there.
        /// </summary>
        public static Texture2D LoadTextrure(string folder, string fileName)
        {
            string path = folder + fileName;
            if (!System.IO.File.Exists(path))
            {
                return null;
            }
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(System.IO.File.ReadAllBytes(path));
            texture.name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            return texture;
        }
    }
}
