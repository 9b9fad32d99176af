/*
 * Fades a UI sprite in and out instead of moving it. Awake records the sprite's starting alpha as
 * the level to fade back to, so the visible opacity is whatever the sprite had in the scene. An
 * animated Show or Hide tweens the alpha toward that level or toward zero over fadeDuration. An
 * unanimated one sets the alpha at once.
 */
using UnityEngine;
using System.Collections;

public class FadeElement : UIElement
{
    float _targetAlpha;
    UISprite _sprite;

    public float fadeDuration = 0.7f;

    public override void Awake()
    {
        base.Awake();
        _sprite = GetComponent<UISprite>();
        // This is captured once. Later Shows restore this value rather than always using 1.
        _targetAlpha = _sprite.alpha;
    }

    public override void Show(bool animated = true)
    {
        // Animated fades wait 0.1 s before starting. A Show or Hide cancels a pending fade.
        StopAllCoroutines();
        if (animated)
        {
            StartCoroutine(ShowAfterDelay(0.1f, animated));
        }
        else
        {
            _sprite.alpha = _targetAlpha;
        }
    }

    IEnumerator ShowAfterDelay(float delay, bool animated)
    {
        yield return new WaitForSeconds(delay);
        TweenAlpha.Begin(gameObject, fadeDuration, _targetAlpha);
    }

    public override void Hide(bool animated = true)
    {
        StopAllCoroutines();
        if (animated)
        {
            StartCoroutine(HideAfterDelay(0.1f, animated));
        }
        else
        {
            _sprite.alpha = 0;
        }
    }

    IEnumerator HideAfterDelay(float delay, bool animated)
    {
        yield return new WaitForSeconds(delay);
        TweenAlpha.Begin(gameObject, fadeDuration, 0);
    }
}
