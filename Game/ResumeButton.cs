/*
 * Unpauses the game, hides the menu the button belongs to and plays its sound, with a brief scale
 * pop.
 */
using UnityEngine;

public class ResumeButton : UIElement
{
    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);

        Game.CurrentGame().SetPaused(false);

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        if (audio) { audio.Play(); }
    }
}
