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
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, TweenKind.Scale, args);
        tween.to = (Vector3)args["scale"];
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
        iTween tween = Add(target, TweenKind.Move, args);
        tween.isLocal = args["isLocal"] != null && (bool)args["isLocal"];
        tween.to = (Vector3)args["position"];
    }

    private static iTween Add(GameObject target, TweenKind kind, Hashtable args)
    {
        // An older tween of the same kind would fight the new one; the new one wins.
        foreach (iTween older in target.GetComponents<iTween>())
        {
            if (!older._stopped && older.kind == kind)
            {
                older._stopped = true;
                Destroy(older);
            }
        }

        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.time = Convert.ToSingle(args["time"]);
        if (args["delay"] != null)
        {
            tween.delay = Convert.ToSingle(args["delay"]);
        }
        return tween;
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
