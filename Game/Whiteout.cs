/*
 * Drives a white sprite each frame, but keeps it invisible in Infinite and SuddenDeath ranks. In
 * play it fades in once the level timer drops below -2. On a results screen that isn't GameOver,
 * it turns black and then vanishes.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class Whiteout : MonoBehaviour {
	private Game _game;
	private Level _level;
	private UISprite _sprite;
	
	private float _fadeDelay = 1f;
	
	void Awake() {
		_game = Game.CurrentGame();
		_level = Level.CurrentLevel();
		_sprite = GetComponent<UISprite>();
		
		_sprite.alpha = 0;
	}
	
	void Update() {
		//if we're not in a timed level, don't display the whiteout at all
		if (_game.Rank == Game.GameRank.Infinite || _game.Rank == Game.GameRank.SuddenDeath) {
			_sprite.alpha = 0;
			return;
		}
		
		float w = 0f;
		Color c = Color.white;
		
		if (_game.State == Game.GameState.Ingame && _level.timeRemaining < -2) {
			// The fade takes two seconds, so timeRemaining -3 gives alpha 0.5, and -4 or lower
			// gives 1.
			w = Mathf.Clamp01((-2 - _level.timeRemaining) / 2f);
		}
		
		if (_game.State == Game.GameState.Results && _game.ending != Game.Ending.GameOver) {
			_fadeDelay -= Time.deltaTime;
			
			w = 1;
			
			// Once the one second delay runs out, the colour blends to black over a further
			// second. At 1.5 seconds past the delay the sprite is hidden.
			if (_fadeDelay < 0) {
				c = Color.Lerp(Color.white, Color.black, Mathf.Clamp01(_fadeDelay * -1));
			}
			
			if (_fadeDelay < -1.5f) {
				w = 0;
			}
		}
		else {
			// Resetting here lets the sequence replay on the next results screen.
			_fadeDelay = 1f;
		}
		
		_sprite.color = c;
		_sprite.alpha = w;
		
		
	} //Update 

}
