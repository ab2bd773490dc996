// Stand-in for the game's content server (pack list, pack archives, pack icons, best seller):
// a small HTTP server on loopback that answers GET by the URL's path from a folder of plain files,
// whatever the host, so the game reaches it through the http_proxy setting.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Tar;

namespace ContentServer
{
    /// <summary>
    /// Serves the files under its content folder on 127.0.0.1. A request for a missing file
    /// FOLDER/NAME.bz is answered with a bzip2-compressed tar of FOLDER, its files stored under
    /// FOLDER's own name, as the game's pack archives are. Options: --port N (0, the default, takes
    /// a free port), --content FOLDER (default Content beside the program), --pause SECONDS (an
    /// archive's second half is sent that long after its first). Prints the address it listens on,
    /// then one line a request.
    /// </summary>
    public static class Program
    {
        static string content = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content");
        static int pause;

        public static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[++i]);
                        break;
                    case "--content":
                        content = Path.GetFullPath(args[++i]);
                        break;
                    case "--pause":
                        pause = (int)(double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture) * 1000);
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Answer(client));
            }
        }

        /// <summary>
        /// Reads one request and answers it with the file its path names, then closes.
        /// </summary>
        static void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                if (request.Length < 2)
                {
                    return;
                }
                string path = request[1].StartsWith("http://") ? new Uri(request[1]).AbsolutePath : request[1].Split('?')[0];
                byte[] body = Read(Path.Combine(content, Uri.UnescapeDataString(path).TrimStart('/')));
                Console.WriteLine(request[0] + " " + path + " " + (body != null ? "200" : "404"));
                string head = body != null ? "HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length : "HTTP/1.1 404 Not Found\r\nContent-Length: 0";
                byte[] headBytes = Encoding.ASCII.GetBytes(head + "\r\nConnection: close\r\n\r\n");
                stream.Write(headBytes, 0, headBytes.Length);
                if (body == null)
                {
                    return;
                }
                int half = path.EndsWith(".bz") ? body.Length / 2 : body.Length;
                stream.Write(body, 0, half);
                stream.Flush();
                if (half < body.Length)
                {
                    Thread.Sleep(pause);
                }
                stream.Write(body, half, body.Length - half);
            }
        }

        /// <summary>
        /// The file's bytes, the archive of its folder for a missing .bz file, or null.
        /// </summary>
        static byte[] Read(string file)
        {
            if (File.Exists(file))
            {
                return File.ReadAllBytes(file);
            }
            string folder = Path.GetDirectoryName(file);
            return file.EndsWith(".bz") && Directory.Exists(folder) ? Archive(folder) : null;
        }

        /// <summary>
        /// A bzip2-compressed tar of the folder's files, each stored as FOLDERNAME/FILE.
        /// </summary>
        static byte[] Archive(string folder)
        {
            MemoryStream archive = new MemoryStream();
            using (TarOutputStream tar = new TarOutputStream(new BZip2OutputStream(archive), Encoding.UTF8))
            {
                foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
                {
                    byte[] data = File.ReadAllBytes(file);
                    TarEntry entry = TarEntry.CreateTarEntry(Path.GetFileName(folder) + "/" + Path.GetFileName(file));
                    entry.Size = data.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(data, 0, data.Length);
                    tar.CloseEntry();
                }
            }
            return archive.ToArray();
        }
    }
}
