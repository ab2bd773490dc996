using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Example;
using Prime31;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Check for updates, download a pack and the best seller, online against the content
    /// server stand-in, which the class starts once on a free loopback port.
    /// </summary>
    public class ServerTests : IClassFixture<ServerTests.ContentServerRun>
    {
        readonly ContentServerRun server;

        public ServerTests(ContentServerRun server)
        {
            this.server = server;
        }

        [Fact]
        public void UpdatesDownloadAndBestSellerWorkFromTheStartOnline()
        {
            using (StartRun run = new StartRun { HttpProxy = server.Address })
            {
                string[] said = Sections(run.Play("--online", "alert Ok", "drag Pack7 Pack3", "release", "show", "tap Pack9", "show", "wait 3", "show", "alert Ok", "show Icon_BestSeller", "tap Icon_BestSeller", "tap Pack9", "show"));

                // The first start checks for updates: the new packs, their Download labels and icons.
                Assert.Contains("alert 'Pic Crossword': Update completed", said[0]);
                Assert.Contains("Pack9/PackName: SPACE\n", said[4]);
                Assert.Contains("Pack9/DownLoadText: Download\n", said[4]);
                Assert.Contains("Pack10/PackName: OCEAN\n", said[4]);
                Assert.Contains("Pack10/Price: LOCKED\n", said[4]);
                Assert.True(File.Exists(Path.Combine(run.DataPath, "Packs/10/icon.jpg")));

                // The download shows its progress, then the pack is unpacked and read.
                Assert.Matches(@"Pack9/DownLoadText: Downloading\\n[1-9][0-9]*% @ [0-9.]+ kb/s", said[6]);
                Assert.Contains("Pack has been successfully downloaded", said[7]);
                Assert.DoesNotContain("Pack9/DownLoadText", said[8]);
                Assert.True(File.Exists(Path.Combine(run.DataPath, "Packs/9/PuzzleMaster.txt")));
                Assert.True(File.Exists(Path.Combine(run.DataPath, "Packs/9/rocket.png")));

                // The best seller's icon and link, then the downloaded pack opens.
                Assert.Contains("texture BestSellerIcon", said[10]);
                Assert.Contains("web view http://wordgame.example/PicCrossword/bestseller", said[11]);
                Assert.Contains("level GamePlay", said[13]);

                // An upgrade, then a due update check, count the downloaded pack's played puzzle
                // (10 and its 5 words) in the high score.
                run.BeginSecondPuzzle(8);
                run.SetSaved("ApplicationVersion", "5");
                Assert.Contains("[Games] submit score 15 to", run.Play(string.Empty));
                run.SetSaved("LastServerUpdateDate", "2020-01-01T00:00:00");
                run.Play("--online", "alert Ok");
                Assert.Contains("<HighScore>15</HighScore>", File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt")));
            }
        }

        [Fact]
        public void OfflineAsksNothingAndAListWithNothingNewAddsNoPack()
        {
            using (StartRun run = new StartRun { HttpProxy = server.Address })
            {
                int before = server.Requests().Count;
                string offline = run.Play(string.Empty, "tap Btn_Update");
                Assert.Contains("No updates available", StartRun.After(offline, "tap Btn_Update"));
                Assert.Equal(before, server.Requests().Count);

                string[] said = Sections(run.Play("--online", "alert Ok", "tap Btn_Update"));
                Assert.Contains("Update completed", said[0]);
                Assert.Contains("No updates available", said[2]);
                string save = File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt"));
                Assert.Single(Regex.Matches(save, ">SPACE<").Cast<Match>());

                // Again on a later start: the same best seller details fetch no icon.
                before = server.Requests().Count;
                run.Play("--online", "wait 1");
                Assert.Equal(new[] { "GET /PicCrossword/ws/client.php 200" }, server.Requests().Skip(before));
            }
        }

        [Fact]
        public void NoOtherPackDownloadsWhileOneIsDownloading()
        {
            using (StartRun run = new StartRun { HttpProxy = server.Address })
            {
                int before = server.Requests().Count;
                string output = run.Play("--online", "alert Ok", "swipe Pack7 Pack3", "tap Pack9", "tap Pack10", "show", "wait 3");
                Assert.Contains("Pack10/DownLoadText: Download\n", Sections(output)[5]);
                Assert.Contains("Pack has been successfully downloaded", output);
                Assert.Equal(new[] { "GET /PicCrossword/9/images.bz 200" }, server.Requests().Skip(before).Where(r => r.Contains("images.bz")));
                string save = File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt"));
                Assert.Contains(">8,true<", save);
                Assert.Contains(">9,false<", save);
            }
        }

        [Fact]
        public void ADownloadThatFailsLeavesThePackToDownloadAgain()
        {
            using (StartRun run = new StartRun { HttpProxy = server.Address })
            {
                run.Play("--online");
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                run.HttpProxy = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
                closed.Stop();
                string output = run.Play("--online", "swipe Pack7 Pack3", "tap Pack9", "tap Pack9");
                Assert.Equal(2, Regex.Matches(output, "Starting Thread").Count);
                Assert.DoesNotContain("successfully downloaded", output);
                Assert.Contains(">8,false<", File.ReadAllText(Path.Combine(run.DataPath, "PlayerPrefs.txt")));
            }
        }

        /// <summary>
        /// GS.PackDataFromURL, which no notification or button names, started on the game's own GS
        /// in this process, as GS.StartCoroutine allows.
        /// </summary>
        [Fact]
        public void PackDataFromUrlDownloadsUnpacksAndReadsAPackThroughWww()
        {
            using (StartRun run = new StartRun())
            {
                WebRequest.DefaultWebProxy = new WebProxy(server.Address);
                Player.Reset();
                Player.DataPath = run.DataPath;
                Player.Online = true;
                MenuLevels.Register();
                Player.LoadLevelNow("Loading");
                Player.Run(3);
                EtceteraAndroid.PressAlertButton("Ok");
                GS gs = UnityEngine.Object.FindObjectOfType<GS>();
                gs.StartCoroutine(gs.PackDataFromURL(GS.ROOT_PATH + "/10/images.bz", 9));
                Player.Run(4);

                Assert.Equal("9,true", GS.PlayerSelection.EveryPackInfo[9]);
                Assert.True(File.Exists(Path.Combine(run.DataPath, "Packs/10/PuzzleMaster.txt")));
                Assert.False(File.Exists(Path.Combine(run.DataPath, "10.bz")));
                Assert.Equal(new[] { "WHALE", "SHARK", "EEL" }, GS.PuzzleDataRandom[9].Single().WordList.Select(w => w.Answer));
                Assert.Empty(GS.DownloadingPackages);
                Assert.True(GameObject.Find("Pack10/Download") == null);

                // A pack the server does not have is left to download again.
                gs.StartCoroutine(gs.PackDataFromURL(GS.ROOT_PATH + "/11/images.bz", 8));
                Player.Run(2);
                Assert.Equal("8,false", GS.PlayerSelection.EveryPackInfo[8]);
                Assert.Empty(GS.DownloadingPackages);
            }
        }

        /// <summary>
        /// What the start printed before its first command, then after each command in turn.
        /// </summary>
        static string[] Sections(string output)
        {
            return Regex.Split(output, "(?<=\n)> ");
        }

        /// <summary>
        /// The content server stand-in as its own process; an archive's second half comes 3 s
        /// after its first, so a download can be seen under way. Keeps the request lines it prints.
        /// </summary>
        public sealed class ContentServerRun : IDisposable
        {
            readonly Process process;
            readonly List<string> requests = new List<string>();

            public ContentServerRun()
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ContentServer.exe");
                bool mono = Environment.OSVersion.Platform == PlatformID.Unix;
                process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "--pause 3")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                Address = process.StandardOutput.ReadLine().Replace("listening on ", string.Empty);
                Thread reader = new Thread(() =>
                {
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                    {
                        lock (requests)
                        {
                            requests.Add(line);
                        }
                    }
                });
                reader.IsBackground = true;
                reader.Start();
            }

            /// <summary>
            /// The server's address, for http_proxy.
            /// </summary>
            public string Address { get; private set; }

            /// <summary>
            /// The requests answered so far, one "GET PATH STATUS" line each.
            /// </summary>
            public List<string> Requests()
            {
                lock (requests)
                {
                    return requests.ToList();
                }
            }

            public void Dispose()
            {
                process.Kill();
                process.Dispose();
            }
        }
    }
}
