/*
 * Scrolls a constellation sprite upward on every unpaused frame, at three times the level's
 * current speed, and reports its progress to the listeners added through AddOnEventDelegate. Each
 * event fires once, when the local y passes a threshold set by the camera height. The solid sprite
 * blinks until Introduced fires and stays white afterwards.
 */
using UnityEngine;

public class BackgroundConstellation : MonoBehaviour {

	public enum ConstellationEvent
	{
		Ready,
		Introduced,
		Passing,
		Destroyed
	}

	public delegate void OnEventDelegate(BackgroundConstellation constellation, ConstellationEvent constellationEvent);

	bool _ready;
	bool _passing;
	bool _introduced;
		
	public UISprite solidSprite;
	public UISprite starSprite;
	public AbstractCollidables.CollectibleType Type;

	public float alpha2;
	public float alpha;

	/// <summary>
	/// Time since the last blink toggle, reset after each toggle.
	/// </summary>
	float _flashingTime;
	Level _level;
	Game _game;
	OnEventDelegate _onEventDelegate;

	public void AddOnEventDelegate (OnEventDelegate del)
	{
		_onEventDelegate += del;
	}

    void Awake () {
		_level = Level.CurrentLevel ();
		_game = Game.CurrentGame();
	}

	// Use this for initialization
	void Start () {

		alpha = 0;
		alpha2 = 1;

		solidSprite.alpha = alpha;
		starSprite.alpha = alpha2;
	}
	
	// Update is called once per frame
	void Update () {

		if (_game.State == Game.GameState.Paused) return;
		if (_game.State != Game.GameState.Ingame) 
		{
			Destroy (this.gameObject);
		}

		this.transform.localPosition = new Vector3 (this.transform.localPosition.x, this.transform.localPosition.y + _level.currentSpeed * 3 * Time.deltaTime);
		alpha2 += 0.6f * Time.deltaTime;

		// The blink zone starts 80 units above the camera's bottom edge. With a 960-high camera,
		// blinking runs while y is above -400 and ends when Introduced fires at y above -320.
		if( !_introduced && this.transform.localPosition.y > -_level.cameraRect.height / 2 + 80)
		{
			_flashingTime += Time.deltaTime;

			if(_flashingTime > 0.2f)
			{
				// Color.white has alpha 1 and Color.clear has alpha 0, so each toggle flips the
				// sprite's visibility.
				if(solidSprite.alpha < 1)
				{
					solidSprite.color = Color.white;
				}
				else
				{
					solidSprite.color = Color.clear;
				}
				_flashingTime = 0;
			}

			if (!_ready) 
			{
				_onEventDelegate(this, ConstellationEvent.Ready);
				_ready = true;
			}
		}
		else
		{
			solidSprite.color = (_introduced) ? Color.white : Color.clear;
		}

		if (!_introduced && this.transform.localPosition.y > -_level.cameraRect.height / 3) {
			_onEventDelegate (this, ConstellationEvent.Introduced);
			_introduced = true;
			audio.Play ();
		}

		if (!_passing && this.transform.localPosition.y > -_level.cameraRect.height * 0.5f + Game_Config.GOURMET_SPACE_INTERVAL) {
			_onEventDelegate (this, ConstellationEvent.Passing);
			_passing = true;
		}

		// The object is removed once it is more than twice the camera height up, after its
		// listeners are told.
		if (this.transform.localPosition.y > _level.cameraRect.height * 2) {

			_onEventDelegate(this, ConstellationEvent.Destroyed);
			Destroy (this.gameObject);
		}
	}
}
