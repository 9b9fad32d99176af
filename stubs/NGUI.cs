// Stand-in for the NGUI plug-in's widgets and tweens: UIWidget, UISprite, UITiledSprite,
// UILabel, UIAnchor, UISpriteAnimation and TweenAlpha, with only the members the game's scripts
// use plus the state a console start reads to print the screen. Nothing is drawn; a widget is its
// color (alpha is color.a), its depth and its sprite name or text.
using System;
using UnityEngine;

/// <summary>
/// A drawable UI element. Its alpha is the alpha of its color, so setting either changes both.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

/// <summary>
/// A widget showing one sprite of an atlas, named by spriteName.
/// </summary>
public class UISprite : UIWidget
{
    public string spriteName = "";
}

/// <summary>
/// A sprite repeated to fill its area; for the game it behaves as a sprite.
/// </summary>
public class UITiledSprite : UISprite
{
}

/// <summary>
/// A widget showing text. relativeSize is the text's size in character cells: x the longest
/// line's length, y the number of lines.
/// </summary>
public class UILabel : UIWidget
{
    public string text = "";

    public Vector2 relativeSize
    {
        get
        {
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Math.Max(longest, line.TrimEnd('\r').Length);
            }
            return new Vector2(longest, lines.Length);
        }
    }
}

/// <summary>
/// Pins an element to a side of the screen. The scene places anchored elements itself, so the
/// stand-in only has to exist and be switched on or off (the game switches it off).
/// </summary>
public class UIAnchor : MonoBehaviour
{
}

/// <summary>
/// Steps through a sprite animation at framesPerSecond; the game sets zero to hold the frame.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
}

/// <summary>
/// Fades the object's widget from the alpha it had at Begin to a target alpha over a duration,
/// then switches itself off.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    public float from;
    public float to;
    public float duration;

    private float _elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenAlpha>();
        }

        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget != null ? widget.alpha : alpha;
        tween.to = alpha;
        tween.duration = duration;
        tween._elapsed = 0;
        tween.enabled = true;
        return tween;
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(_elapsed / duration);
        GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t);
        if (t >= 1)
        {
            enabled = false;
        }
    }
}
