/*
 * Polls the game state each frame, showing this element while it matches desiredState and hiding
 * it otherwise.
 */
using UnityEngine;

public class StateSpecific : UIElement {
	private Game _game;
	
	public Game.GameState desiredState;
	public bool animateShow = false;
	public bool animateHide = false;
	
	public override void Awake () {
		base.Awake ();
		_game = Game.CurrentGame();
	}
	
	public override void Show (bool animated) {
		// The position always snaps back, and an animated show only fades the sprite's alpha from
		// 0 to 1 over 0.7 seconds.
		base.Show (false);
		
		if (animated) {
			GetComponent<UISprite>().alpha = 0;
			
			TweenAlpha.Begin(gameObject, 0.7f, 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!_hidden && _game.State != desiredState) {
			Hide(animateHide);
		}
		
		if (_hidden && _game.State == desiredState) {
			Show(animateShow);
		}
	}
}
