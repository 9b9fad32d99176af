/*
 * A navigation button that hides its own menu and shows targetMenu. Clearing showWhenPaused stops
 * it from appearing during a pause. A press with no target logs the parent and object names and
 * does nothing else, leaving the current menu up.
 */
using UnityEngine;

public class SelectButton : UIElement
{
    public Menu targetMenu;
    public bool showWhenPaused = true;

    public override void Show(bool animated)
    {
        if (!showWhenPaused && Game.CurrentGame().State == Game.GameState.Paused) { return; }
        base.Show(animated);
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);

        if (targetMenu == null)
        {
            Debug.Log("SelectButtons '" + transform.parent.gameObject.name + "." + gameObject.name + "' has no target menu!");
            return;
        }

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        targetMenu.Show();
        if (audio) { audio.Play(); }
    }
}
