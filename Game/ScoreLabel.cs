/*
 * Shows its sprite only while the game is being played or is paused. It hides the sprite by
 * setting alpha every frame rather than disabling the object.
 */
using UnityEngine;

public class ScoreLabel : MonoBehaviour
{
    Game _game;
    UISprite _sprite;

    private void Start()
    {
        _game = Game.CurrentGame();
        _sprite = GetComponent<UISprite>();
    }

    private void Update()
    {
        bool show = _game.State == Game.GameState.Ingame || _game.State == Game.GameState.Paused;
        _sprite.alpha = show ? 1 : 0;
    }
}
