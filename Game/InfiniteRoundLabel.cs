/*
 * Shows a "Round N" banner in the Sudden Death and Infinite ranks, where N is the level's
 * checkpointCount plus one. In any other rank, or outside play, the banner sits at the idle
 * position. While paused it freezes. Show starts a three-phase alpha cycle that Update runs: about
 * one second fading in, one second fully opaque, then one second fading out. Each phase starts the
 * next when its timer reaches zero.
 */
using UnityEngine;

public class InfiniteRoundLabel : MonoBehaviour
{
    Game _game;
    Level _level;
    UILabel _label;

    float _show, _hold, _fade;
    
    Vector3 idlePosition = new Vector3(0, 900.0f, 0);
    Vector3 activePosition = new Vector3(0, 0, 0);

    private void Awake()
    {
        _game = Game.CurrentGame();
        _level = Level.CurrentLevel();
        _label = GetComponent<UILabel>();
    }

    public void Show()
    {
        _show = 1.0f;
        _hold = _fade = 0.0f;
    }

    private void Update()
    {
        if (_game.State == Game.GameState.Paused) { return; }

        if ((_game.Rank != Game.GameRank.SuddenDeath && _game.Rank != Game.GameRank.Infinite) || _game.State != Game.GameState.Ingame)
        {
            transform.localPosition = idlePosition;
            return;
        }

        if (_game.Rank == Game.GameRank.SuddenDeath)
        {
            _label.text = string.Format("Sudden Death\nRound {0}", _level.checkpointCount+1);
        }
        else
        {
            _label.text = string.Format("Infinite\nRound {0}", _level.checkpointCount + 1);
        }

        transform.localPosition = activePosition;

        if (_show > 0.0f)
        {
            // _show counts down from 1, so the alpha climbs from 0 toward 1. For example, _show at
            // 0.25 gives an alpha of 0.75.
            _label.alpha = 1.0f - _show;
            _show -= Time.deltaTime;
            // The phases can chain within one frame: when _show runs out, _hold is set and the
            // block below runs right away.
            if (_show <= 0.0f) _hold = 1.0f;
        }

        if (_hold > 0.0f)
        {
            _label.alpha = 1.0f;
            _hold -= Time.deltaTime;
            if (_hold <= 0.0f) _fade = 1.0f;
        }

        if (_fade > 0.0f)
        {
            _fade -= Time.deltaTime;
            _label.alpha = _fade;
        }
    }
}
