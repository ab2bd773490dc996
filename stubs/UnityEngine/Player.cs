// The engine stand-in's player: the registered levels and their loading at the end of a frame, the
// frame loop on simulated time (Awake, OnEnable, Start, Update, coroutines, invokes, LateUpdate,
// OnGUI, OnDisable, OnDestroy), and the device state it simulates: touch, screen size, network
// state and the persistent data folder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the game headless. A host registers levels, sets the device state, loads a first level
    /// and then steps frames, feeding touches between them.
    /// </summary>
    public static class Player
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static string pendingLevel;
        static AsyncOperation pendingOperation;
        static int building;

        /// <summary>
        /// The wall clock since the first online frame, and the game time then.
        /// </summary>
        static readonly System.Diagnostics.Stopwatch wallClock = new System.Diagnostics.Stopwatch();
        static float wallClockStart;

        /// <summary>
        /// Seconds of game time one frame takes.
        /// </summary>
        public static float FrameTime = 0.02f;

        /// <summary>
        /// Whether the simulated device has a network connection.
        /// </summary>
        public static bool Online;

        /// <summary>
        /// The persistent data folder; PlayerPrefs and the game's files live here.
        /// </summary>
        public static string DataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-player");

        /// <summary>
        /// The folder Resources.Load reads files from.
        /// </summary>
        public static string ResourcesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        /// <summary>
        /// Raised for every message the game logs, with its text.
        /// </summary>
        public static event Action<string> Logged;

        /// <summary>
        /// The level now loaded.
        /// </summary>
        public static string LoadedLevel { get; private set; }

        /// <summary>
        /// Forgets every object, level and prefab, and resets time, input and preferences, so a
        /// new run of the game starts as a fresh process would.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            levels.Clear();
            prefabs.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            pendingOperation = null;
            LoadedLevel = string.Empty;
            Time.Reset();
            wallClock.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Logged = null;
        }

        public static void RegisterLevel(string name, Action build) { levels[name] = build; }

        /// <summary>
        /// Makes an object Resources.Load and Instantiate can use as a prefab: it is not part of any
        /// level and none of its scripts run.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            GameObject go = new GameObject(name, true);
            prefabs[name] = go;
            return go;
        }

        internal static Object FindPrefab(string path)
        {
            Object o;
            return prefabs.TryGetValue(path, out o) ? o : null;
        }

        /// <summary>
        /// Loads a level now: every object not kept by DontDestroyOnLoad goes, the level is built,
        /// then Awake and OnEnable run on its active scripts.
        /// </summary>
        public static void LoadLevelNow(string name)
        {
            Action build;
            if (!levels.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in AllGameObjects().Where(g => g.transform.parentTransform == null && !g.keepOnLoad).ToList())
            {
                DestroyNow(go);
            }
            LoadedLevel = name;
            int first = objects.Count;
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            foreach (GameObject go in objects.Skip(first).ToList())
            {
                AwakeObject(go);
            }
        }

        internal static void RequestLevel(string name, AsyncOperation op)
        {
            pendingLevel = name;
            pendingOperation = op;
        }

        /// <summary>
        /// Runs frames for the given seconds of game time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: time moves on, input is read, then Start, Update, invokes, coroutines,
        /// LateUpdate and OnGUI run; destroyed objects go and a requested level loads.
        /// </summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            if (Online)
            {
                KeepPace();
            }
            Input.BeginFrame();
            List<MonoBehaviour> running = RunningBehaviours();
            while (true)
            {
                List<MonoBehaviour> fresh = running.Where(b => !b.started && b.isActiveAndEnabled).ToList();
                if (fresh.Count == 0)
                {
                    break;
                }
                foreach (MonoBehaviour b in fresh)
                {
                    if (!b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                }
                running = RunningBehaviours();
            }
            foreach (MonoBehaviour b in running)
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, "Update");
                }
            }
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                if (b.invokes.Count > 0 && b.gameObject.activeInHierarchy)
                {
                    b.RunDueInvokes();
                }
            }
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                foreach (Coroutine c in b.coroutines.ToList())
                {
                    if (c.Ready && b)
                    {
                        c.Step();
                    }
                }
            }
            foreach (MonoBehaviour b in RunningBehaviours())
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, "LateUpdate");
                }
            }
            foreach (MonoBehaviour b in RunningBehaviours())
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, "OnGUI");
                }
            }
            Input.EndFrame();
            List<Object> destroyed = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (Object d in destroyed)
            {
                DestroyNow(d);
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                AsyncOperation op = pendingOperation;
                pendingLevel = null;
                pendingOperation = null;
                LoadLevelNow(level);
                if (op != null)
                {
                    op.isDone = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        /// <summary>
        /// While the device is online, game time does not run ahead of the wall clock: the frame
        /// waits for it, so the game's real downloads take the game time they take.
        /// </summary>
        static void KeepPace()
        {
            if (!wallClock.IsRunning)
            {
                wallClock.Start();
                wallClockStart = Time.time;
            }
            double ahead = Time.time - wallClockStart - wallClock.Elapsed.TotalSeconds;
            if (ahead > 0)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
        }

        /// <summary>
        /// Live game objects of the loaded levels, in the order they were made; prefabs are left out.
        /// </summary>
        public static IEnumerable<GameObject> AllGameObjects()
        {
            return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset).ToList();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return AllGameObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b).ToList();
        }

        static List<MonoBehaviour> RunningBehaviours()
        {
            return AllGameObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b && b.enabledFlag).ToList();
        }

        /// <summary>
        /// Calls a message method by name with no argument; an IEnumerator result runs as a
        /// coroutine. Exceptions are logged, as Unity logs them, and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour b, string message)
        {
            Dictionary<string, MethodInfo> byName;
            Type type = b.GetType();
            if (!messageCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                messageCache[type] = byName;
            }
            MethodInfo m;
            if (!byName.TryGetValue(message, out m))
            {
                m = Messaging.Find(type, message, 0);
                byName[message] = m;
            }
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(b, null);
                System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                if (routine != null)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
        }

        static void AwakeObject(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                Wake(b);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b && b.enabledFlag && !b.enableCalled && b.gameObject.activeInHierarchy)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
            if (!b.gameObject.activeInHierarchy)
            {
                b.StopAllCoroutines();
            }
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && building == 0 && !c.gameObject.transform.root.gameObject.isAsset)
            {
                Wake(b);
            }
        }

        internal static void ObjectCloned(GameObject copy)
        {
            if (building == 0)
            {
                foreach (Transform t in copy.transform.SelfAndDescendants().ToList())
                {
                    AwakeObject(t.gameObject);
                }
            }
        }

        internal static List<Behaviour> EnabledBehavioursUnder(GameObject go)
        {
            return go.transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<Behaviour>()).Where(b => b && b.enabledFlag).ToList();
        }

        internal static void ActivityChanged(GameObject go, List<Behaviour> before)
        {
            if (building > 0 || go.transform.root.gameObject.isAsset)
            {
                return;
            }
            List<Behaviour> after = EnabledBehavioursUnder(go);
            foreach (MonoBehaviour b in before.Except(after).OfType<MonoBehaviour>())
            {
                Sleep(b);
            }
            foreach (MonoBehaviour b in after.Except(before).OfType<MonoBehaviour>())
            {
                Wake(b);
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Destroys a game object with its children, or one component, calling OnDisable and
        /// OnDestroy on the scripts that go.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList())
                    {
                        DestroyComponent(c);
                    }
                    t.gameObject.destroyed = true;
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !c.destroyed)
            {
                if (b.enableCalled)
                {
                    b.enableCalled = false;
                    Call(b, "OnDisable");
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
                b.StopAllCoroutines();
                b.CancelInvoke();
            }
            c.destroyed = true;
        }

        internal static void Log(string message)
        {
            Console.WriteLine(message);
            Action<string> handler = Logged;
            if (handler != null)
            {
                handler(message);
            }
        }
    }
}
