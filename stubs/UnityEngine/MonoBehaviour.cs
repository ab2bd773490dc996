// Stand-in for Unity's MonoBehaviour, coroutines and their yield instructions, Invoke and
// InvokeRepeating.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts. The player calls Awake, OnEnable, Start, Update, LateUpdate,
    /// OnGUI, OnDisable and OnDestroy by name, and runs its coroutines and invokes.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

        /// <summary>
        /// Runs the routine now up to its first yield, then each frame as its yields allow.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messaging.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? new object[0] : new[] { value }));
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                c.Stop();
            }
        }

        /// <summary>
        /// Calls the named method after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, rate = -1 });
        }

        /// <summary>
        /// Calls the named method after time seconds, then every repeatRate seconds.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { invokes.Clear(); }


        internal void RunDueInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToList())
            {
                if (entry.due > Time.time + 1e-4f || !invokes.Contains(entry))
                {
                    continue;
                }
                if (entry.rate > 0)
                {
                    entry.due += entry.rate;
                }
                else
                {
                    invokes.Remove(entry);
                }
                Messaging.Invoke(this, entry.method, null);
            }
        }
    }

    internal class InvokeEntry
    {
        public string method;
        public float due;
        public float rate;
    }

    /// <summary>
    /// Base of what a coroutine can yield to wait.
    /// </summary>
    public class YieldInstruction
    {
    }

    /// <summary>
    /// Waits the given seconds of game time.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine: a stack of routines, the top one waiting on what it last yielded.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeTime;
        int steppedFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>
        /// True when what the routine waits on is over and it has not run this frame.
        /// </summary>
        internal bool Ready
        {
            get
            {
                if (done || steppedFrame == Time.frameCount)
                {
                    return false;
                }
                if (waitingOn == null || waitingOn is WaitForEndOfFrame || waitingOn is WaitForFixedUpdate)
                {
                    return true;
                }
                if (waitingOn is WaitForSeconds)
                {
                    return Time.time >= resumeTime - 1e-4f;
                }
                Coroutine other = waitingOn as Coroutine;
                if (other != null)
                {
                    return other.done;
                }
                WWW www = waitingOn as WWW;
                if (www != null)
                {
                    return www.isDone;
                }
                AsyncOperation op = waitingOn as AsyncOperation;
                if (op != null)
                {
                    return op.isDone;
                }
                return true;
            }
        }

        /// <summary>
        /// Runs the routine to its next yield; a yielded IEnumerator runs nested at once.
        /// </summary>
        internal void Step()
        {
            steppedFrame = Time.frameCount;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    Stop();
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null)
                {
                    resumeTime = Time.time + wait.seconds;
                }
                return;
            }
        }
    }

    /// <summary>
    /// A level load under way, as Unity's AsyncOperation.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
