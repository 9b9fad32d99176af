using UnityEngine;

/// <summary>
/// This class controls the pause animation frame pauses when the game is stopped.
/// </summary>
[RequireComponent(typeof(UISpriteAnimation))]
public class PauseAnimation : MonoBehaviour
{
	private UISpriteAnimation _spriteAnimation;
	private Game _game;
	private int _framesPerSecond;

	private void Awake()
	{
		_spriteAnimation = GetComponent<UISpriteAnimation>();
		_game = Game.CurrentGame();
		// The authored rate is cached before any pause zeroes it, so it can be restored.
		_framesPerSecond = _spriteAnimation.framesPerSecond;
	}

	private void Update()
	{
		if (_game.State == Game.GameState.Paused)
		{
			// A rate of zero freezes the sprite animation on its current frame while the game is
			// paused.
			_spriteAnimation.framesPerSecond = 0;
		}
		else
		{
			_spriteAnimation.framesPerSecond = _framesPerSecond;
		}
	}
}
