// Stand-in for the iTween plug-in: ScaleTo, ScaleFrom and MoveTo tweens and the Hash helper, the
// calls the game's scripts make. Each call adds an iTween component to the object that waits its
// delay, changes the scale or position linearly over its time (Time.deltaTime), sets the final
// value and removes itself. A new tween of the same kind (scale or move) on an object replaces an
// older one still there, so the latest call decides where the object ends up.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum TweenKind { Scale, Move }

    public TweenKind kind;
    public bool isLocal;
    public float time = 1;
    public float delay;
    public Vector3 from;
    public Vector3 to;

    private bool _fromGiven;
    private bool _running;
    private bool _stopped;
    private float _elapsed;

    /// <summary>
    /// Builds a Hashtable from key, value, key, value...
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0)
        {
            throw new ArgumentException("iTween.Hash needs key/value pairs, got an odd number of arguments");
        }

        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 scale = ToVector3(Get(args, "scale"), "scale");
        iTween tween = Add(target, TweenKind.Scale, args);
        tween.to = scale;
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    /// <summary>
    /// Sets the scale to the given one at once and animates back to the scale the object had.
    /// </summary>
    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
        iTween tween = Add(target, TweenKind.Scale, Hash("time", time));
        tween.to = target.transform.localScale;
        tween.from = scale;
        tween._fromGiven = true;
        target.transform.localScale = scale;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 position = ToVector3(Get(args, "position"), "position");
        iTween tween = Add(target, TweenKind.Move, args);
        object local = Get(args, "isLocal");
        tween.isLocal = local != null && Convert.ToBoolean(local);
        tween.to = position;
    }

    private static iTween Add(GameObject target, TweenKind kind, Hashtable args)
    {
        // An older tween of the same kind would fight the new one; the new one wins.
        foreach (iTween older in target.GetComponents<iTween>())
        {
            if (older != null && !older._stopped && older.kind == kind)
            {
                older._stopped = true;
                Destroy(older);
            }
        }

        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        object time = Get(args, "time");
        if (time != null)
        {
            tween.time = Convert.ToSingle(time);
        }
        object delay = Get(args, "delay");
        if (delay != null)
        {
            tween.delay = Convert.ToSingle(delay);
        }
        return tween;
    }

    private static object Get(Hashtable args, string key)
    {
        if (args == null)
        {
            return null;
        }
        foreach (DictionaryEntry entry in args)
        {
            if (entry.Key is string name && string.Equals(name, key, StringComparison.OrdinalIgnoreCase))
            {
                return entry.Value;
            }
        }
        return null;
    }

    private static Vector3 ToVector3(object value, string key)
    {
        if (value is Vector3 vector)
        {
            return vector;
        }
        throw new ArgumentException("iTween: \"" + key + "\" must be a Vector3, got " + (value == null ? "nothing" : value.GetType().Name));
    }

    private void Update()
    {
        if (_stopped)
        {
            return;
        }

        _elapsed += Time.deltaTime;
        if (!_running)
        {
            if (_elapsed < delay)
            {
                return;
            }
            _elapsed -= delay;
            _running = true;
            if (!_fromGiven)
            {
                from = Current();
            }
        }

        float t = time > 0 ? Mathf.Clamp01(_elapsed / time) : 1;
        Set(Vector3.Lerp(from, to, t));
        if (t >= 1)
        {
            _stopped = true;
            Destroy(this);
        }
    }

    private Vector3 Current()
    {
        if (kind == TweenKind.Scale)
        {
            return transform.localScale;
        }
        return isLocal ? transform.localPosition : transform.position;
    }

    private void Set(Vector3 value)
    {
        if (kind == TweenKind.Scale)
        {
            transform.localScale = value;
        }
        else if (isLocal)
        {
            transform.localPosition = value;
        }
        else
        {
            transform.position = value;
        }
    }
}
