// Stand-ins for Unity's Resources, WWW, Physics, RaycastHit, GUI and the deep copy that
// Object.Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// A text file from the Resources folder.
    /// </summary>
    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    /// <summary>
    /// Loads by path without extension: a prefab the player registered, else a file of the
    /// Resources folder (.txt as TextAsset, .png or .jpg as Texture2D named after the file), else
    /// null.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            Object prefab = Player.FindPrefab(path);
            if (prefab != null)
            {
                return prefab;
            }
            string basePath = Path.Combine(Player.ResourcesPath, path);
            if (File.Exists(basePath + ".txt"))
            {
                byte[] bytes = File.ReadAllBytes(basePath + ".txt");
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(basePath + ".txt"), bytes = bytes };
            }
            foreach (string ext in new[] { ".png", ".jpg" })
            {
                if (File.Exists(basePath + ext))
                {
                    return Texture2D.FromFile(basePath + ext);
                }
            }
            return null;
        }

        /// <summary>
        /// Here the operation is already done when it is returned, and nothing is unloaded; in
        /// Unity it unloads assets no longer referenced and finishes in a later frame.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>
    /// A real HTTP GET on a background thread (through the http_proxy setting when there is one);
    /// a coroutine that yields it resumes when it is done. Offline it fails at once.
    /// </summary>
    public class WWW : IDisposable
    {
        volatile bool done;
        byte[] data = new byte[0];
        string failure;

        public WWW(string url)
        {
            this.url = url;
            if (!Player.Online)
            {
                failure = "Could not resolve host: no network";
                done = true;
                return;
            }
            Thread worker = new Thread(() => Fetch(url));
            worker.IsBackground = true;
            worker.Start();
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return data; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(data);
                return t;
            }
        }

        void Fetch(string address)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
                    if (!string.IsNullOrEmpty(proxy))
                    {
                        client.Proxy = new WebProxy(proxy);
                    }
                    data = client.DownloadData(address);
                }
            }
            catch (Exception ex)
            {
                failure = ex.Message;
            }
            done = true;
        }

        /// <summary>
        /// Disposing does nothing in this stub: the download thread keeps running. In Unity,
        /// Dispose aborts the download and frees its data.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// What a raycast hit.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    /// <summary>
    /// Raycasts against the enabled box colliders of active objects.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        /// <summary>
        /// The nearest box hit within the distance; each box is tested in its own local space.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (GameObject go in Player.AllGameObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (BoxCollider box in go.components.OfType<BoxCollider>())
                {
                    float d;
                    if (box && box.enabled && HitBox(box, ray, out d) && d <= best)
                    {
                        best = d;
                        found = true;
                        hitInfo = new RaycastHit { collider = box, point = ray.GetPoint(d), distance = d };
                    }
                }
            }
            return found;
        }

        static bool HitBox(BoxCollider box, Ray ray, out float distance)
        {
            distance = 0;
            Transform t = box.transform;
            Vector3 o = t.InverseTransformPoint(ray.origin);
            Vector3 e = t.InverseTransformPoint(ray.origin + ray.direction);
            Vector3 dir = e - o;
            Vector3 half = box.size * 0.5f;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = box.center[i] - Math.Max(Math.Abs(half[i]), 1e-3f);
                float hi = box.center[i] + Math.Max(Math.Abs(half[i]), 1e-3f);
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (o[i] < lo || o[i] > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o[i]) / dir[i];
                float t2 = (hi - o[i]) / dir[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            if (tMax < tMin || tMax < 0)
            {
                return false;
            }
            distance = Math.Max(tMin, 0f);
            return true;
        }
    }

    /// <summary>
    /// Immediate-mode GUI: a button is clicked when the finger is released inside its rect
    /// (GUI space: pixels from the top left).
    /// </summary>
    public static class GUI
    {
        /// <summary>
        /// The label is ignored and nothing is drawn. The result is true in any frame where the
        /// first mouse button or finger goes up inside the rect. Unity draws the button with its
        /// label and reports a click only when the press also began on that button.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Vector3 p = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(p.x, Screen.height - p.y));
        }
    }

    /// <summary>
    /// Copies a hierarchy for Instantiate: objects, components and their serialized fields deeply;
    /// references into the original hierarchy point into the copy.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static GameObject CloneHierarchy(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(new ReferenceComparer());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyObject(original, map, pairs);
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            copy.transform.localScale = original.transform.lossyScale;
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
                Renderer r = pair.Value as Renderer;
                if (r != null)
                {
                    r.AfterClone();
                }
            }
            copy.name = original.name + "(Clone)";
            Player.ObjectCloned(copy);
            return copy;
        }

        static GameObject CopyObject(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.transform.CopyPose(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components.Skip(1))
            {
                if (!c)
                {
                    continue;
                }
                Component n = dst.AddComponentInternal(c.GetType());
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childCopy = CopyObject(child.gameObject, map, pairs);
                childCopy.transform.parentTransform = dst.transform;
                dst.transform.children.Add(childCopy.transform);
            }
            return dst;
        }

        public static Object CloneAsset(Object original)
        {
            Material m = original as Material;
            if (m != null)
            {
                return new Material(m);
            }
            return original;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            bool engineType = src.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsNotSerialized)
                    {
                        continue;
                    }
                    bool serialized = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (serialized)
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), map));
                    }
                }
            }
            Behaviour sb = src as Behaviour;
            if (sb != null)
            {
                ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Object || value.GetType().IsValueType)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    a.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return a;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map));
                }
                return list;
            }
            if (type.IsSerializable && type.Assembly != typeof(object).Assembly)
            {
                object copy = FormatterServices.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }

            public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
