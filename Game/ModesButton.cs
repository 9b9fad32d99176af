/*
 * A mode-select button that starts a game in its gameMode rank when pressed, then sends the whole
 * row of mode buttons floating away. The press pops the button's scale, starts the game, marks the
 * player as having played, and tells every sibling ModesButton under the parent menu to float.
 * Floating buttons rise, spin in a random direction and fade. They stop when they pass y 600,
 * reach zero alpha, or play leaves the Ingame state, and Reset then restores rotation and alpha
 * and hides them unanimated. While a button floats, Hide is ignored so the parent menu's hide
 * doesn't cut the animation short, and Show resets it first.
 */
using UnityEngine;

public class ModesButton : UIElement
{
    public Game.GameRank gameMode;

    private UISprite _sprite;
    bool _floating;
    bool _rapidDecay;
    Game _game;
    float _rotationAmount = 60.0f;

    public override void Awake()
    {
        base.Awake();
        _game = Game.CurrentGame();

        // The sprite to fade is the first direct child that has a UISprite.
        foreach (Transform child in transform)
        {
            _sprite = child.GetComponent<UISprite>();
            if (_sprite != null)
            {
                break;
            }
        }
    }

    public override void Show(bool animated)
    {
        if (_floating) { Reset(); }

        base.Show(animated);
    }

    public override void Hide(bool animated)
    {
        if (!_floating)
        {
            base.Hide(animated);
        }
    }

    public void Reset()
    {
        transform.localRotation = Quaternion.identity;
        _sprite.alpha = 1.0f;
        _floating = false;
        _rapidDecay = false;
        // _floating is cleared just above, so the Hide override passes this call on to the base.
        Hide(false);
    }

    public void StartFloating(bool rapidDecay)
    {
        _floating = true;
        _rapidDecay = rapidDecay;
        if (collider) { collider.enabled = false; }
        // The integer Random.Range excludes its maximum, so this is a coin flip between 0 and 1.
        // The sign change persists, so the direction keeps flipping across successive floats.
        if (Random.Range(0, 2) == 1)
        {
            _rotationAmount *= -1;
        }
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        iTween.ScaleFrom(gameObject, transform.localScale * 1.5f, 0.3f);
        Game.CurrentGame().StartGame(gameMode);

        foreach (Transform child in _parentMenu.transform)
        {
            ModesButton button = child.GetComponent<ModesButton>();
            if (button != null)
            {
                // The pressed button fades at 0.3 alpha per second, taking about 3.3 s. The others
                // decay rapidly at 0.5 per second and are gone in 2 s.
                button.StartFloating(button != this);
            }
        }

        if (_parentMenu)
        {
            _parentMenu.Hide();
        }

        if (audio) { audio.Play(); }

        PlayerPrefs.SetInt("player.hasplayedonce", 1);
        PlayerPrefs.Save();
    }

    void Update()
    {
        // Pausing freezes the float mid-animation rather than resetting it.
        if (!_floating || _game.State == Game.GameState.Paused) { return; }

        if (_game.State != Game.GameState.Ingame)
        {
            Reset();
            return;
        }

        float newAlpha = Mathf.Max(_sprite.alpha - (_rapidDecay ? 0.5f : 0.3f) * Time.deltaTime, 0);
        _sprite.alpha = newAlpha;
        transform.localPosition += new Vector3(0, 180.0f * Time.deltaTime, 0);
        transform.localRotation *= Quaternion.Euler(0, 0, _rotationAmount * Time.deltaTime);

        if (transform.localPosition.y > 600 || _sprite.alpha <= 0)
        {
            Reset();
        }
    }
}
