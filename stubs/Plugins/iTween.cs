// Stand-in for the iTween tweening plug-in: MoveTo, RotateTo, ScaleTo and ColorTo animate a game
// object over the player's simulated time, linearly, and send oncomplete when they end.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One tween, added to the object it moves. Keys of the argument table are case-insensitive:
/// x, y, z, position, rotation, scale, color, a, time (default 1), delay, islocal, name,
/// oncomplete, oncompletetarget, oncompleteparams.
/// </summary>
public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    float delay;
    float duration;
    float elapsed;
    bool begun;
    bool isLocal;
    Vector3 from;
    Vector3 to;
    Color fromColor;
    Color toColor;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }

    /// <summary>
    /// Stops every tween on the object where it stands.
    /// </summary>
    public static void Stop(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.kind = null;
            Destroy(tween);
        }
    }

    /// <summary>
    /// A new tween replaces the running one of the same kind on the object.
    /// </summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        if (target == null)
        {
            Debug.LogError("iTween Error: target is null");
            return;
        }
        Hashtable table = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            table[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t.kind == kind))
        {
            old.kind = null;
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = table;
        tween.delay = Number(table, "delay", 0f);
        // The pace comes only from time and delay. The public iTween also reads speed, easetype
        // (easeOutExpo by default) and looptype, which this stub ignores, so every tween here runs
        // once at an even rate for time seconds.
        tween.duration = Number(table, "time", 1f);
        tween.isLocal = table.ContainsKey("islocal") && (bool)table["islocal"];
    }

    static float Number(Hashtable table, string key, float fallback)
    {
        return table.ContainsKey(key) ? System.Convert.ToSingle(table[key]) : fallback;
    }

    void Update()
    {
        if (kind == null)
        {
            return;
        }
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!begun)
        {
            Begin();
        }
        elapsed += Time.deltaTime;
        float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Apply(t);
        if (t >= 1f)
        {
            Finish();
        }
    }

    void Begin()
    {
        begun = true;
        Transform tr = transform;
        switch (kind)
        {
            case "move":
                from = isLocal ? tr.localPosition : tr.position;
                to = Target(from, "position");
                break;
            case "rotate":
                from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                Vector3 goal = Target(from, "rotation");
                to = new Vector3(from.x + Mathf.DeltaAngle(from.x, goal.x), from.y + Mathf.DeltaAngle(from.y, goal.y), from.z + Mathf.DeltaAngle(from.z, goal.z));
                break;
            case "scale":
                from = tr.localScale;
                to = Target(from, "scale");
                break;
            case "color":
                Renderer r = GetComponent<Renderer>();
                fromColor = r != null ? r.material.color : Color.white;
                toColor = args.ContainsKey("color") ? (Color)args["color"] : fromColor;
                if (args.ContainsKey("r")) toColor.r = Number(args, "r", 0);
                if (args.ContainsKey("g")) toColor.g = Number(args, "g", 0);
                if (args.ContainsKey("b")) toColor.b = Number(args, "b", 0);
                if (args.ContainsKey("a")) toColor.a = Number(args, "a", 0);
                break;
        }
    }

    Vector3 Target(Vector3 current, string vectorKey)
    {
        Vector3 goal = current;
        if (args.ContainsKey(vectorKey))
        {
            object v = args[vectorKey];
            goal = v is Transform ? (vectorKey == "position" ? ((Transform)v).position : vectorKey == "scale" ? ((Transform)v).localScale : ((Transform)v).eulerAngles) : (Vector3)v;
        }
        if (args.ContainsKey("x")) goal.x = Number(args, "x", 0);
        if (args.ContainsKey("y")) goal.y = Number(args, "y", 0);
        if (args.ContainsKey("z")) goal.z = Number(args, "z", 0);
        return goal;
    }

    void Apply(float t)
    {
        Transform tr = transform;
        Vector3 v = Vector3.Lerp(from, to, t);
        switch (kind)
        {
            case "move":
                if (isLocal) tr.localPosition = v; else tr.position = v;
                break;
            case "rotate":
                if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
                break;
            case "scale":
                tr.localScale = v;
                break;
            case "color":
                foreach (Renderer r in GetComponentsInChildren<Renderer>())
                {
                    r.material.color = Color.Lerp(fromColor, toColor, t);
                }
                break;
        }
    }

    void Finish()
    {
        kind = null;
        Destroy(this);
        // Only oncomplete is sent here. The public iTween also calls onstart and onupdate, which
        // this stub never sends.
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage((string)args["oncomplete"], args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
