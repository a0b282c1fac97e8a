// Small working replacement for the iTween tweening library (a Unity asset that no registry
// serves), written from src/'s callers: MoveTo, RotateTo, RotateAdd, ScaleTo, Stop and Hash. Each
// running tween is an iTween component on its object, eased linearly, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear, spring, easeOutSine, easeOutQuad, easeOutElastic }

    string kind;
    Hashtable args;
    float elapsed;
    bool begun;
    Vector3 from, to;
    float duration;
    bool adds;

    /// <summary>Pairs keys and values; keys in any letter case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    /// <summary>Takes the shortest way to the angles, so a target a whole number of turns away gives no turn.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    /// <summary>Turns by the angles given, however many turns they make.</summary>
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, "rotate", args).adds = true;

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    /// <summary>Ends every tween of that object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) End(tween);
    }

    /// <summary>A new tween replaces the one of the same kind running on the object.</summary>
    static iTween Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var tween in target.GetComponents<iTween>())
            if (tween.kind == kind) End(tween);
        var added = target.AddComponent<iTween>();
        added.kind = kind;
        added.args = args;
        return added;
    }

    static void End(iTween tween)
    {
        tween.enabled = false;
        Destroy(tween);
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    bool Local => args["islocal"] is true;

    Vector3 Value
    {
        get => kind == "move" ? (Local ? transform.localPosition : transform.position)
            : kind == "rotate" ? transform.localRotation.eulerAngles : transform.localScale;
        set
        {
            if (kind == "rotate") transform.localRotation = Quaternion.Euler(value);
            else if (kind == "scale") transform.localScale = value;
            else if (Local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    static float Shortest(float turn)
    {
        turn %= 360;
        return turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
    }

    /// <summary>After the delay it starts from the values the object has then; the axes not named keep theirs.</summary>
    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = args["position"] is Vector3 position ? position : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
            if (adds) to = from + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
            else if (kind == "rotate") to = from + new Vector3(Shortest(to.x - from.x), Shortest(to.y - from.y), Shortest(to.z - from.z));
            duration = args.ContainsKey("speed") && !args.ContainsKey("time") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
        }
        float done = duration > 0 ? (elapsed - delay) / duration : 1;
        var loop = args["looptype"] as LoopType? ?? LoopType.none;
        if (loop == LoopType.none && done >= 1)
        {
            Value = to;
            End(this);
            if (args["oncomplete"] is string message && message != "")
                (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
            return;
        }
        float part = loop == LoopType.pingPong ? 1 - Math.Abs(done % 2 - 1) : loop == LoopType.loop ? done % 1 : done;
        Value = from + (to - from) * part;
    }
}
