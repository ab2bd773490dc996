// Stand-in for Unity's UnityEngine.Object, GameObject and Component: names, tags, layers,
// activity, components, Find, Destroy at the end of the frame, Instantiate as a deep copy of a
// hierarchy, DontDestroyOnLoad and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. Compares equal to null once destroyed, as Unity's does.
    /// </summary>
    public class Object
    {
        static int nextId = 1;
        internal bool destroyed;
        int instanceId = nextId++;

        public string name { get; set; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public override bool Equals(object other) { return this == (other as Object); }

        public override int GetHashCode() { return instanceId; }

        /// <summary>
        /// Destroys a game object or component at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Player.ScheduleDestroy(obj);
            }
        }

        /// <summary>
        /// Keeps a root game object alive when another level loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null)
            {
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            if (go != null)
            {
                return Cloner.CloneHierarchy(go, null);
            }
            Component c = original as Component;
            if (c != null)
            {
                GameObject copy = Cloner.CloneHierarchy(c.gameObject, null);
                return copy.GetComponent(c.GetType());
            }
            return Cloner.CloneAsset(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Every live component of the type on active game objects of the loaded levels.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Player.AllGameObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    /// <summary>
    /// A game object: a name, a tag, a layer, an active flag and its components, the first of which
    /// is its Transform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        internal bool isAsset;
        string tagName = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Player.Register(this);
            AddComponentInternal(typeof(Transform));
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            if (!asset)
            {
                Player.Register(this);
            }
            AddComponentInternal(typeof(Transform));
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return tagName; }
            set { tagName = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfFlag; } }

        /// <summary>
        /// True when this object and all its parents are active.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed)
                {
                    return false;
                }
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeSelfFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        [Obsolete("Use activeSelf and SetActive")]
        public bool active
        {
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
            {
                return;
            }
            List<Behaviour> before = Player.EnabledBehavioursUnder(this);
            activeSelfFlag = value;
            Player.ActivityChanged(this, before);
        }

        /// <summary>
        /// Sets this object and every descendant active or inactive.
        /// </summary>
        [Obsolete("Use SetActive")]
        public void SetActiveRecursively(bool state)
        {
            List<Behaviour> before = Player.EnabledBehavioursUnder(this);
            foreach (Transform t in transform.SelfAndDescendants())
            {
                t.gameObject.activeSelfFlag = state;
            }
            Player.ActivityChanged(this, before);
        }

        public bool CompareTag(string tag) { return tagName == tag; }

        public Component AddComponent(Type type)
        {
            Component c = AddComponentInternal(type);
            Player.ComponentAdded(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponentInternal(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.name = name;
            c.owner = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() { return components.Where(c => c).OfType<T>().ToArray(); }

        /// <summary>
        /// The first component of the type on this object or an active descendant, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return transform.SelfAndDescendants()
                .Where(t => includeInactive || t.gameObject.activeInHierarchy || t == transform)
                .SelectMany(t => t.gameObject.components.Where(c => c).OfType<T>()).ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>
        /// Calls the named method, with no argument or the one value, on every MonoBehaviour of this
        /// object; a method that returns IEnumerator runs as a coroutine. Inactive objects are
        /// skipped.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().Where(c => c).ToList())
            {
                received |= Messaging.Invoke(mb, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Finds an active object by name, or by a path "a/b/c" of names from any level.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Player.AllGameObjects())
            {
                if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parentTransform;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!name.StartsWith("/") || t.parentTransform == null))
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.AllGameObjects().FirstOrDefault(g => g.activeInHierarchy && g.CompareTag(tag));
        }
    }

    /// <summary>
    /// Base of everything attached to a game object.
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public string tag
        {
            get { return owner.tag; }
        }

        public new string name
        {
            get { return owner != null ? owner.name : base.name; }
            set { if (owner != null) owner.name = value; else base.name = value; }
        }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
    }

    /// <summary>
    /// A component that can be enabled and disabled.
    /// </summary>
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
    }

    /// <summary>
    /// Finds and calls message methods by name, public or private, declared on the type or a base.
    /// </summary>
    internal static class Messaging
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static MethodInfo Find(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method with the value if it takes one, else with none; true when one was found.
        /// </summary>
        public static bool Invoke(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = null;
            object[] args = new object[0];
            if (value != null)
            {
                m = Find(target.GetType(), name, 1);
                args = new[] { value };
            }
            if (m == null)
            {
                m = Find(target.GetType(), name, 0);
                args = new object[0];
            }
            if (m == null && value == null)
            {
                m = Find(target.GetType(), name, 1);
                args = new object[] { null };
            }
            if (m == null)
            {
                return false;
            }
            object result;
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                return true;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null)
            {
                target.StartCoroutine(routine);
            }
            return true;
        }
    }
}
