/*
 * Holds the current score and shows it on the attached label. The label is visible only while the
 * game is being played or is paused.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
[RequireComponent(typeof(UIAnchor))]
public class ScoreValue : MonoBehaviour
{
    private Game _game;
    private UILabel _label;

    private int score;
    /// <summary>
    /// Only the setter refreshes the label text.
    /// </summary>
    public int Score
    {
        set
        {
            // Negative values clamp to zero; setting -15, for example, stores and shows 0.
            score = Mathf.Max(value, 0);
            _label.text = score.ToString();
        }
        get
        {
            return score;
        }
    }

    void Awake()
    {
        _label = GetComponent<UILabel>();
        _game = Game.CurrentGame();
    }

    void Update()
    {
        if (_game.State != Game.GameState.Ingame && _game.State != Game.GameState.Paused)
        {
            _label.alpha = 0;
            return;
        }
        _label.alpha = 1;
    }
}
