/*
 * Shows the label only while playing or paused outside Gourmet rank, and colours it each frame by
 * the current player's mass.
 */
using UnityEngine;

public class SizeValue : MonoBehaviour {
	private Game _game;
	private Level _level;
	private Player _player;
	private UILabel _label;
	
	public int Size {
		get {
			return size;
		}
		set {
			size = value;
			
			// Values below 40 are stored and shown as 0, so 39 displays "0" and 40 displays "40".
			if (size < 40) {
				size = 0;
			}
			
			_label.text = size.ToString();
		}
	}
	
	private int size;

	
	// Use this for initialization
	void Awake () {
		_game = Game.CurrentGame();
		_level = Level.CurrentLevel();
		_player = Player.CurrentPlayer();
		
		_label = GetComponent<UILabel>();
	}
	
	void Start() {
		_label.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if ((_game.State != Game.GameState.Ingame && _game.State != Game.GameState.Paused) || _game.Rank == Game.GameRank.Gourmet) {
			_label.alpha = 0;
			size = 0;
			
			return;
		}
		_label.alpha = 1;
		
		Color c = Color.white;
		
		// This test comes first, so below 7000 mass the label is yellow only while
		// timeRemaining*10 is even, and red otherwise through the next branch.
		if (_player.CurrentMass < 7000 && _level.timeRemaining *10 % 2 == 0) {
			c = Color.yellow;
		} else if (_player.CurrentMass < 10000) {
			c = Color.red;
		} else if (_player.CurrentMass > 90000) {
			c = Color.green;
		}
		
		_label.color = c;
	}
}
