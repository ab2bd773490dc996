using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Tar;

namespace IxlaVel.Gaming.Engine.Compression
{
    /// <summary>
    /// Unpacks the downloaded pack archives: bzip2-compressed tar files.
    /// </summary>
    public class Compression
    {
        /// <summary>
        /// Extracts every entry of the archive under the folder, keeping the paths stored in it.
        /// </summary>
        public void UnpackFiles(string archive, string folder)
        {
            Directory.CreateDirectory(folder);
            using (FileStream file = System.IO.File.OpenRead(archive))
            using (BZip2InputStream bzip = new BZip2InputStream(file))
            using (TarArchive tar = TarArchive.CreateInputTarArchive(bzip, Encoding.UTF8))
            {
                tar.ExtractContents(folder);
            }
        }
    }
}
