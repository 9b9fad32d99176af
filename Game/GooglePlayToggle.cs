/*
 * A UI element that appears only on Android; on other platforms Show does nothing.
 */
using UnityEngine;

public class GooglePlayToggle : UIElement
{
    public override void Show(bool animated)
    {
        if (Application.platform != RuntimePlatform.Android) { return; }

        base.Show(animated);
    }
}
