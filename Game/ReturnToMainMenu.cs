/*
 * Leaves the current game with ExitGame(true), hides the button's own menu and shows the main
 * menu. Awake keeps the base UIElement setup and caches the game.
 */
using UnityEngine;

public class ReturnToMainMenu : UIElement
{
    public Menu mainMenu;

    private Game _game;

    public override void Awake()
    {
        base.Awake();
        _game = Game.CurrentGame();
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);

        _game.ExitGame(true);

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        mainMenu.Show();
        if (audio) { audio.Play(); }
    }
}
