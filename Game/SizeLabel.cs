using UnityEngine;

public class SizeLabel : MonoBehaviour {
	private Game _game;
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_game = Game.CurrentGame();
		_sprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Hidden outside play and pause, and in Gourmet rank, matching the visibility rule
		// SizeValue uses.
		bool show = (_game.State == Game.GameState.Ingame || _game.State == Game.GameState.Paused) && _game.Rank != Game.GameRank.Gourmet;
		_sprite.alpha = (show) ? 1 : 0;
	}
}
