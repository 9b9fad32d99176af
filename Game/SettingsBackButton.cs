/*
 * The back button for settings screens. Where it leads depends on whether the game is paused. Show
 * picks between two backgrounds by alpha according to the pause state. A press hides its menu,
 * then shows targetMenu when not paused or targetMenuIfPaused when paused.
 */
using UnityEngine;

public class SettingsBackButton : UIElement
{
    public Menu targetMenu;
    public Menu targetMenuIfPaused;
    public UISprite background;
    public UISprite backgroundIfPaused;

    public override void Show(bool animated)
    {
        bool paused = Game.CurrentGame().State == Game.GameState.Paused;
        background.alpha = paused ? 0 : 1;
        backgroundIfPaused.alpha = paused ? 1 : 0;
        base.Show(animated);
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        // Only one of these two state checks can hold. If the matching menu is unset, no menu
        // opens after the hide.
        if (targetMenu && Game.CurrentGame().State != Game.GameState.Paused)
        {
            targetMenu.Show();
        }

        if (targetMenuIfPaused && Game.CurrentGame().State == Game.GameState.Paused)
        {
            targetMenuIfPaused.Show();
        }
        if (audio) { audio.Play(); }
    }
}
