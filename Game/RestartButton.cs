/*
 * Restarts the current rank. It reads the rank, exits the game with ExitGame(false), starts a new
 * game in the same rank, hides its menu and plays its sound.
 */
using UnityEngine;

public class RestartButton : UIElement
{
    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);
        // The rank is captured before exiting, so the restart uses the rank that was just being
        // played.
        Game.GameRank currentMode = Game.CurrentGame().Rank;
        Game.CurrentGame().ExitGame(false);
        Game.CurrentGame().StartGame(currentMode);

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        if (audio) { audio.Play(); }
    }
}
