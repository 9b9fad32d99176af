/*
 * A UI element with a slideDistance setting that defaults to 200 units.
 */
using UnityEngine;

public class FloatingButton : UIElement
{
    public float slideDistance = 200;
}
