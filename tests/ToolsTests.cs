using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Tools level's CopyAndWriteFiles and SoundChange.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// Writes the Tools files into the run's data folder: two source pictures and a list whose
        /// column 0 names the source and column 1 the copy, with a missing picture in between.
        /// </summary>
        static string Prepare(StartRun run)
        {
            string tools = Path.Combine(run.DataPath, "Tools");
            Directory.CreateDirectory(Path.Combine(tools, "Source"));
            File.WriteAllBytes(Path.Combine(tools, "Source", "apple.jpg"), new byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(tools, "Source", "pear.jpg"), new byte[] { 4, 5 });
            File.WriteAllText(Path.Combine(tools, "list.txt"), "apple\tFruit1\nghost\tFruit2\npear\tFruit3\n");
            return tools;
        }

        [Fact]
        public void ListedPicturesAreCopiedUnderTheirNewNamesAndAMissingOneIsLogged()
        {
            using (StartRun run = new StartRun())
            {
                string tools = Prepare(run);
                string output = run.Play("--level Tools");
                string copied = Path.Combine(tools, "Copied");
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(copied, "Fruit1.jpg")));
                Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(copied, "Fruit3.jpg")));
                Assert.Equal(2, Directory.GetFiles(copied).Length);
                Assert.Contains("Fruit2.jpg " + Path.Combine(tools, "Source") + "/ghost.jpg\n", output);
            }
        }

        [Fact]
        public void StartButtonPlaysTheClipAtPitchOneAndPitchButtonAtHalf()
        {
            using (StartRun run = new StartRun())
            {
                Prepare(run);
                // 640x960 screen: GUI rects (10,10,100,50) and (10,60,100,50) from the top left are
                // centred at 60,925 and 60,875 from the bottom left; 60,35 is neither.
                string output = run.Play("--level Tools", "tap 60 925", "tap 60 875", "tap 60 35");
                Assert.Contains("> tap 60 925\n[Audio] play Tune pitch 1 volume 1\n> tap 60 875\n[Audio] play Tune pitch 0.5 volume 1\n> tap 60 35\n", output);
                Assert.EndsWith("> tap 60 35\n", output);
            }
        }
    }
}
