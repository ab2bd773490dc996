using System;
using System.Globalization;
using System.IO;
using System.Linq;
using IxlaVel.Gaming.Engine;
using Prime31;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: does Unity's part for the game. It registers the levels, sets up the simulated
    /// device, loads the first level and then reads touch commands from standard input, one a line:
    /// tap OBJECT | tap X Y | swipe OBJECT OBJECT | drag OBJECT OBJECT (held) | release |
    /// wait SECONDS | alert BUTTON | show [OBJECT] | # comment (echoed, so a reader can sync).
    /// Options: --data FOLDER, --screen WIDTHxHEIGHT, --online, --level NAME (first level),
    /// --seed N.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Game seconds run after each touch command, so what it starts can finish.
        /// </summary>
        const float Settle = 1.5f;

        public static int Main(string[] args)
        {
            string first = "Loading";
            Player.DataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "data");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data":
                        Player.DataPath = System.IO.Path.GetFullPath(args[++i]);
                        break;
                    case "--screen":
                        string[] size = args[++i].Split('x');
                        Screen.width = int.Parse(size[0]);
                        Screen.height = int.Parse(size[1]);
                        break;
                    case "--online":
                        Player.Online = true;
                        break;
                    case "--level":
                        first = args[++i];
                        break;
                    case "--seed":
                        UnityEngine.Random.InitState(int.Parse(args[++i]));
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            Directory.CreateDirectory(Player.DataPath);
            MenuLevels.Register();
            GamePlayLevel.Register();
            ToolsLevel.Register();
            Player.LoadLevelNow(first);
            Player.Run(3f);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                if (line.StartsWith("#"))
                {
                    continue;
                }
                try
                {
                    Execute(line);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("! " + ex.Message);
                }
            }
            return 0;
        }

        static void Execute(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string rest = line.Substring(words[0].Length).Trim();
            float x, y;
            switch (words[0])
            {
                case "tap":
                    if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                    {
                        Tap(new Vector2(x, y));
                    }
                    else
                    {
                        Tap(ScreenPoint(Require(rest)));
                    }
                    break;
                case "swipe":
                    Swipe(ScreenPoint(Require(words[1])), ScreenPoint(Require(words[2])));
                    break;
                case "drag":
                    Drag(ScreenPoint(Require(words[1])), ScreenPoint(Require(words[2])));
                    break;
                case "release":
                    Input.SimulateRelease(Input.mousePosition);
                    Player.Frame();
                    Player.Run(Settle);
                    break;
                case "wait":
                    Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "alert":
                    if (!EtceteraAndroid.PressAlertButton(rest))
                    {
                        throw new InvalidOperationException("no open alert has a button " + rest);
                    }
                    Player.Run(Settle);
                    break;
                case "show":
                    if (rest.Length == 0)
                    {
                        ShowScreen();
                    }
                    else
                    {
                        ShowObject(Require(rest));
                    }
                    break;
                default:
                    throw new InvalidOperationException("unknown command " + words[0]);
            }
        }

        static GameObject Require(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                throw new InvalidOperationException("no active object " + name);
            }
            return go;
        }

        /// <summary>
        /// A finger down and up at the point, then the game runs on.
        /// </summary>
        public static void Tap(Vector2 point)
        {
            Input.SimulatePress(point);
            Player.Frame();
            Input.SimulateRelease(point);
            Player.Frame();
            Player.Run(Settle);
        }

        /// <summary>
        /// A finger down at one point, dragged at an even pace towards the other and lifted there
        /// while still moving: ten frames of moves, then the release one step further on.
        /// </summary>
        public static void Swipe(Vector2 from, Vector2 to)
        {
            Drag(from, from + (to - from) * (10 / 11f));
            Input.SimulateRelease(to);
            Player.Frame();
            Player.Run(Settle);
        }

        /// <summary>
        /// A finger down at one point and dragged over ten frames to the other, still held.
        /// </summary>
        public static void Drag(Vector2 from, Vector2 to)
        {
            Input.SimulatePress(from);
            Player.Frame();
            for (int i = 1; i <= 10; i++)
            {
                Input.SimulateMove(from + (to - from) * (i / 10f));
                Player.Frame();
            }
        }

        /// <summary>
        /// Where the object shows on screen: its renderer's centre through the camera its Button
        /// reads, else through the deepest camera whose view holds it.
        /// </summary>
        public static Vector2 ScreenPoint(GameObject go)
        {
            Renderer r = go.GetComponent<Renderer>();
            Vector3 centre = r != null ? r.bounds.center : go.transform.position;
            ButtonBase button = go.GetComponent<ButtonBase>();
            Camera cam = button != null && button.camMain != null ? button.camMain : ViewingCamera(go, centre);
            if (cam == null)
            {
                throw new InvalidOperationException("no camera shows " + go.name);
            }
            return cam.WorldToScreenPoint(centre);
        }

        static Camera ViewingCamera(GameObject go, Vector3 point)
        {
            return UnityEngine.Object.FindObjectsOfType<Camera>()
                .Where(c => c.enabled && (c.cullingMask & (1 << go.layer)) != 0 && OnScreen(c.WorldToScreenPoint(point), c))
                .OrderByDescending(c => c.depth).FirstOrDefault();
        }

        static bool OnScreen(Vector3 p, Camera c)
        {
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z >= c.nearClipPlane && p.z <= c.farClipPlane;
        }

        /// <summary>
        /// Prints the level, the open alert and every text a camera shows, top to bottom.
        /// </summary>
        static void ShowScreen()
        {
            Console.WriteLine("level " + Application.loadedLevelName + ", layer " + GameEngine.CurrentLayer);
            if (EtceteraAndroid.OpenAlertTitle != null)
            {
                Console.WriteLine("alert '" + EtceteraAndroid.OpenAlertTitle + "': " + EtceteraAndroid.OpenAlertMessage + " [" + string.Join("|", EtceteraAndroid.OpenAlertButtons) + "]");
            }
            var texts = Player.AllGameObjects()
                .Where(g => g.activeInHierarchy)
                .Select(g => new { go = g, text = g.GetComponent<TextMesh>() })
                .Where(t => t.text != null && !string.IsNullOrEmpty(t.text.text) && Visible(t.go))
                .Select(t => new { t.go, t.text, p = Camera(t.go).WorldToScreenPoint(t.go.transform.position) })
                .OrderByDescending(t => Math.Round(t.p.y)).ThenBy(t => t.p.x);
            foreach (var t in texts)
            {
                Console.WriteLine(PathOf(t.go) + ": " + t.text.text.Replace("\n", "\\n"));
            }
        }

        static Camera Camera(GameObject go)
        {
            return ViewingCamera(go, go.transform.position);
        }

        /// <summary>
        /// Shown when its renderer is on, it has a size and a camera sees its position.
        /// </summary>
        static bool Visible(GameObject go)
        {
            Renderer r = go.GetComponent<Renderer>();
            Vector3 s = go.transform.lossyScale;
            return (r == null || r.enabled) && Math.Abs(s.x * s.y) > 1e-6f && Camera(go) != null;
        }

        static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// Prints one object's state: activity, place, tag, layer, text, renderer and texture,
        /// collider and components.
        /// </summary>
        static void ShowObject(GameObject go)
        {
            Transform t = go.transform;
            Console.WriteLine(PathOf(go) + ": active " + go.activeInHierarchy + ", position " + t.position + ", local " + t.localPosition + ", scale " + t.localScale + ", rotation " + t.eulerAngles + ", tag " + go.tag + ", layer " + go.layer);
            TextMesh text = go.GetComponent<TextMesh>();
            if (text != null)
            {
                Console.WriteLine("  text: " + text.text.Replace("\n", "\\n"));
            }
            Renderer r = go.GetComponent<Renderer>();
            if (r != null)
            {
                Material m = r.sharedMaterial;
                Console.WriteLine("  renderer: " + (r.enabled ? "on" : "off") + ", material " + (m != null ? m.name : "none") + ", texture " + Textures(go) + ", colour " + (m != null ? m.color.ToString() : "none"));
            }
            Collider c = go.GetComponent<Collider>();
            if (c != null)
            {
                Console.WriteLine("  collider: " + (c.enabled ? "on" : "off"));
            }
            Console.WriteLine("  components: " + string.Join(", ", go.GetComponents<Component>().Select(x => x.GetType().Name)));
            GetPosition[] cells = t.Cast<Transform>().Select(x => x.GetComponent<GetPosition>()).Where(x => x != null).ToArray();
            if (cells.Length > 0)
            {
                ShowCells(cells);
                return;
            }
            Console.WriteLine("  children: " + string.Join(", ", t.Cast<Transform>().Select(x => x.name + (x.gameObject.activeSelf ? string.Empty : " (inactive)") + (x.GetComponent<Renderer>() != null ? " [" + Textures(x.gameObject) + "]" : string.Empty))));
        }

        /// <summary>
        /// Prints cells by row and column: '#' a blocked (Grey) cell, the letter a cell shows,
        /// '*' a tinted cell, '.' an open cell with nothing on it, '-' a cell whose renderer is off.
        /// </summary>
        static void ShowCells(GetPosition[] cells)
        {
            int size = cells.Max(c => Math.Max(c.Row, c.Column)) + 1;
            char[,] board = new char[size, size];
            foreach (GetPosition c in cells)
            {
                Material m = c.GetComponent<Renderer>().sharedMaterial;
                Texture letter = m != null ? m.GetTexture("_SecondTex") : null;
                board[c.Row, c.Column] = !c.GetComponent<Renderer>().enabled ? '-' : c.CompareTag("Grey") ? '#' : letter == null ? '.' : letter.name.Length == 1 ? letter.name[0] : '*';
            }
            for (int row = 0; row < size; row++)
            {
                Console.WriteLine("  " + new string(Enumerable.Range(0, size).Select(col => board[row, col]).ToArray()));
            }
        }

        /// <summary>
        /// The names of the main texture and, where one is set, the second texture (the letter a
        /// grid cell shows), as "main+second"; "-" for none.
        /// </summary>
        static string Textures(GameObject go)
        {
            Material m = go.GetComponent<Renderer>().sharedMaterial;
            if (m == null)
            {
                return "-";
            }
            Texture second = m.GetTexture("_SecondTex");
            return (m.mainTexture != null ? m.mainTexture.name : "-") + (second != null ? "+" + second.name : string.Empty) + (go.GetComponent<Renderer>().enabled ? string.Empty : " hidden");
        }
    }
}
