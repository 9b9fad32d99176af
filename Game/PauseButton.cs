/*
 * A pause button that can be pressed and seen only during play. Pressing it marks the press as a
 * UI press for the player, pauses the game, shows the paused menu and plays its sound.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    private Game _game;
    private UISprite _sprite;

    public Menu pausedMenu;

    private void Awake()
    {
        _game = FindObjectOfType(typeof(Game)) as Game;
        _sprite = GetComponent<UISprite>();
    }

    private void Update()
    {
        // This is recomputed every frame, so the button vanishes as soon as the state leaves
        // Ingame, including right after pausing.
        collider.enabled = _game.State == Game.GameState.Ingame;
        _sprite.alpha = collider.enabled ? 1 : 0;
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }

        Player.CurrentPlayer().uiButtonPressed = true;
        _game.SetPaused(true);

        pausedMenu.Show();
        if (audio) { audio.Play(); }
    }
}
