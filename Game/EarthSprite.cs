/*
 * Raises an earth sprite into view near the end of a timed level. While the game is paused the
 * sprite stays where it is. Outside play, in the Infinite and Sudden Death ranks, and when its
 * gourmetFace flag doesn't match whether the rank is Gourmet, it is parked at the idle position.
 * Otherwise, once the level's timeRemaining falls below Level.EARTH_TIME, it climbs toward y -500.
 */
using UnityEngine;

public class EarthSprite : MonoBehaviour
{
    public bool gourmetFace;

    Vector3 idlePosition = new Vector3(0, -900.0f, 0);
    Vector3 activePosition = new Vector3(0, -500, 0);

    Level level;
    Game _game;

    float speed = 50;

    private void Awake()
    {
        level = Level.CurrentLevel();
        _game = Game.CurrentGame();
    }

    private void Update()
    {
        if (_game.State == Game.GameState.Paused) { return; }

        if (_game.State != Game.GameState.Ingame)
        {
            transform.localPosition = idlePosition;
            return;
        }

        if (level.game.Rank == Game.GameRank.Infinite || level.game.Rank == Game.GameRank.SuddenDeath)
        {
            transform.localPosition = idlePosition;
            return;
        }

        // These two checks let two instances share a scene: the one flagged gourmetFace appears
        // only in Gourmet, and the other appears only in the remaining ranks.
        if (level.game.Rank == Game.GameRank.Gourmet && !gourmetFace)
        {
            transform.localPosition = idlePosition;
            return;
        }
        else if (level.game.Rank != Game.GameRank.Gourmet && gourmetFace)
        {
            transform.localPosition = idlePosition;
            return;
        }

        if (level.timeRemaining < Level.EARTH_TIME)
        {
            // The sprite climbs 50 units per second, so going from -900 to -500 takes about 8
            // seconds. The check runs before the move, so the last step can carry it slightly past
            // -500.
            if (transform.localPosition.y < activePosition.y)
            {
                transform.localPosition += new Vector3(0, speed * Time.deltaTime, 0);
            }
        }
        else
        {
            transform.localPosition = idlePosition;
        }
    }
}
