using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>
    /// One running start that a test talks to command by command, as a player who looks at the
    /// screen before the next touch: Do sends commands and returns what they printed.
    /// </summary>
    public sealed class StartSession : IDisposable
    {
        readonly Process process;
        int sync;

        public StartSession(StartRun run, string options = "")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.exe");
            bool mono = Environment.OSVersion.Platform == PlatformID.Unix;
            ProcessStartInfo info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "--data \"" + run.DataPath + "\" --seed 1 " + options)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            process = Process.Start(info);
            Do();
        }

        /// <summary>
        /// Sends the commands and returns the lines printed until they have all run.
        /// </summary>
        public string Do(params string[] commands)
        {
            string marker = "#sync " + (++sync);
            foreach (string command in commands.Concat(new[] { marker }))
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.Flush();
            StringBuilder output = new StringBuilder();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line != "> " + marker)
            {
                output.Append(line).Append('\n');
            }
            if (line == null)
            {
                throw new InvalidOperationException("the start ended: " + output);
            }
            return output.ToString();
        }

        /// <summary>
        /// The texture names of an object's children, as show prints them ("T01 [D]" gives
        /// T01 -> D).
        /// </summary>
        public Dictionary<string, string> Children(string path)
        {
            string shown = Do("show " + path);
            return Regex.Matches(shown, @"(\w+) \[([^\]]*)\]").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        }

        /// <summary>
        /// Opens the pack from the main menu, then its word by a swipe from its first to its last
        /// cell.
        /// </summary>
        public string OpenWord(string pack, string first, string last)
        {
            return Do("tap " + pack, "wait 1", "swipe " + first + " " + last, "wait 1");
        }

        /// <summary>
        /// Opens the word by a swipe from its first to its last cell and spells the answer on the
        /// tiles, skipping the slots that already show a letter; returns what the last tap and the
        /// settling wait printed.
        /// </summary>
        public string Spell(string first, string last, string answer)
        {
            Do("swipe " + first + " " + last, "wait 1");
            return Type(answer);
        }

        /// <summary>
        /// Taps, for each empty answer slot, a tile holding that slot's letter of the answer.
        /// </summary>
        public string Type(string answer)
        {
            Dictionary<string, string> tiles = Children("_TBlocks");
            Dictionary<string, string> slots = Children("_ABlocks");
            List<string> taps = new List<string>();
            for (int i = 0; i < answer.Length; i++)
            {
                if (slots["A" + (i + 1).ToString("00")].Length == 1)
                {
                    continue;
                }
                string tile = tiles.First(t => t.Value == answer[i].ToString()).Key;
                tiles.Remove(tile);
                taps.Add("tap " + tile);
            }
            return Do(taps.Concat(new[] { "wait 4" }).ToArray());
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
