/*
 * Makes a visible UI element bob up and down around its start position, following a sine of level
 * time scaled by floatAmount.
 */
using UnityEngine;

public class Floaty : UIElement
{
    public float floatAmount = 10.0f;

    void Update()
    {
        // The bobbing is skipped while an iTween component is present, so it doesn't fight a
        // running tween.
        if (!_hidden && GetComponent<iTween>() == null)
        {
            Vector3 newPosition = _startPosition + new Vector3(0, Mathf.Sin(Time.timeSinceLevelLoad) * floatAmount, 0);
            transform.localPosition = Vector3.Lerp(transform.localPosition, newPosition, Time.deltaTime);
        }
    }
}
