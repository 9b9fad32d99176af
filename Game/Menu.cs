/*
 * The base class for menus. A menu is a GameObject whose direct children that carry a UIElement
 * are shown or hidden together. Show and Hide pass the animated flag on to each such child;
 * grandchildren are not visited. HideAll finds every active Menu in the scene and hides it,
 * unanimated by default.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static void HideAll(bool animated = false)
    {
        Menu[] menus = FindObjectsOfType(typeof(Menu)) as Menu[];
        foreach (Menu menu in menus)
        {
            menu.Hide(animated);
        }
    }

    public virtual void Show(bool animated = true)
    {
        foreach (Transform child in transform)
        {
            UIElement uiElement = child.gameObject.GetComponent<UIElement>();
            if (uiElement != null)
            {
                uiElement.Show(animated);
            }
        }
    }

    public virtual void Hide(bool animated = true)
    {
        foreach (Transform child in transform)
        {
            UIElement uiElement = child.gameObject.GetComponent<UIElement>();
            if (uiElement != null)
            {
                uiElement.Hide(animated);
            }
        }
    }
}
