/*
 * Shows a pressable toggle through an on and an off sprite. A control selector toggle reports the
 * press to a shared ControlsSelector. A music or sound toggle flips the game's volume between off
 * and full.
 */
using UnityEngine;

public class SettingsToggle : UIElement {
	public enum SettingsType { ControlSelector, SoundToggle, MusicToggle };
	public SettingsType type;
	
	public UISprite onSprite;
	public UISprite offSprite;
	
	public bool State {
		get {
			return _state;
		}
		set {
			_state = value;
			// The on sprite's alpha doubles as the stored value, 1 when on and 0 when off, and
			// OnPress writes it back to Game as the volume.
			onSprite.alpha = (value) ? 1 : 0;
			if (offSprite != null) {
				offSprite.alpha = (value) ? 0 : 1;
			}
		}
	}
	
	private ControlsSelector _controlSelector;
	private Game _game;
	private bool _state = true;
	
	public override void Awake() {
		base.Awake ();
		
		_game = FindObjectOfType(typeof(Game)) as Game;
		_controlSelector = FindObjectOfType(typeof(ControlsSelector)) as ControlsSelector;
	}
	
	void Start() {
		if (type == SettingsType.MusicToggle) {
			// Any volume above zero counts as on.
			State = _game.MusicVolume > 0;
		}
		if (type == SettingsType.SoundToggle) {
			State = _game.AudioVolume > 0;
		}
	} //Start
	
	void OnPress(bool isPressed) {
		if (!isPressed) {
			return;
		}
		
		Player.CurrentPlayer().uiButtonPressed = true;
		
		if (type == SettingsType.ControlSelector) {
			// A control selector is set on rather than flipped, and the ControlsSelector is told
			// which toggle was pressed.
			State = true;
			_controlSelector.togglePressed(this);
		}
		else {
			State = !State;
			if (type == SettingsType.MusicToggle) {
				// The volume becomes exactly 0 or 1, read from the alpha the State setter has just
				// written.
				_game.MusicVolume = onSprite.alpha;
			} else {
				_game.AudioVolume = onSprite.alpha;
			}
		}
		
		if (audio) {
			audio.Play();	
		}
	}
}
