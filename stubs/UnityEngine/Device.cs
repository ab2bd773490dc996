// Stand-ins for Unity's Time, Input, Screen, Application, NetworkReachability, PlayerPrefs and
// Debug, driven by the player's simulated time, touch, screen, network and data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Simulated game time: each frame moves it on by the player's frame time.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return time; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0;
            deltaTime = 0;
            frameCount = 0;
        }
    }

    /// <summary>
    /// One finger, as Unity reports it through the mouse functions: the position in screen pixels
    /// from the bottom left, and press and release on the frame they happen.
    /// </summary>
    public static class Input
    {
        static bool held;
        static bool pressedThisFrame;
        static bool releasedThisFrame;
        static Vector3 position;
        static readonly Queue<KeyValuePair<bool, Vector2>> queued = new Queue<KeyValuePair<bool, Vector2>>();
        static Vector2? moveTo;

        public static Vector3 mousePosition { get { return position; } }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressedThisFrame; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && releasedThisFrame; }

        /// <summary>
        /// The finger touches the screen at the point on the next frame.
        /// </summary>
        public static void SimulatePress(Vector2 point) { queued.Enqueue(new KeyValuePair<bool, Vector2>(true, point)); }

        /// <summary>
        /// The held finger is at the point on the next frame.
        /// </summary>
        public static void SimulateMove(Vector2 point) { moveTo = point; }

        /// <summary>
        /// The finger leaves the screen at the point on the next frame.
        /// </summary>
        public static void SimulateRelease(Vector2 point) { queued.Enqueue(new KeyValuePair<bool, Vector2>(false, point)); }

        internal static void BeginFrame()
        {
            if (moveTo.HasValue)
            {
                position = moveTo.Value;
                moveTo = null;
            }
            if (queued.Count > 0)
            {
                KeyValuePair<bool, Vector2> e = queued.Dequeue();
                position = e.Value;
                pressedThisFrame = e.Key && !held;
                releasedThisFrame = !e.Key && held;
                held = e.Key;
            }
        }

        internal static void EndFrame()
        {
            pressedThisFrame = false;
            releasedThisFrame = false;
        }

        internal static void Reset()
        {
            held = pressedThisFrame = releasedThisFrame = false;
            queued.Clear();
            moveTo = null;
            position = Vector3.zero;
        }
    }

    /// <summary>
    /// The simulated screen's size in pixels.
    /// </summary>
    public static class Screen
    {
        public static int width = 640;
        public static int height = 960;
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    /// <summary>
    /// Level loading, the loaded level's name, the network state and the data folder; OpenURL is
    /// printed as the device stand-in.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName { get { return Player.LoadedLevel; } }
        public static string persistentDataPath { get { return Player.DataPath; } }

        public static NetworkReachability internetReachability
        {
            get { return Player.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// Loads the level at the end of this frame.
        /// </summary>
        public static void LoadLevel(string name) { Player.RequestLevel(name, null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Player.RequestLevel(name, op);
            return op;
        }

        public static void OpenURL(string url) { Debug.Log("[Device] OpenURL " + url); }
    }

    /// <summary>
    /// Preferences kept in a file of the persistent data folder, one "kind key value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Player.DataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    Reload();
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = new Dictionary<string, string>();
            loadedFrom = FilePath;
            if (File.Exists(loadedFrom))
            {
                foreach (string line in File.ReadAllLines(loadedFrom))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                }
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        public static void Save()
        {
            Directory.CreateDirectory(Player.DataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)).ToArray());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Logging to standard output, where the player's host reads it.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Player.Log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Player.Log("Error: " + message); }
        public static void LogException(Exception exception) { Player.Log("Exception: " + exception); }
    }
}
