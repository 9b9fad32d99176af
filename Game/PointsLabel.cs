/*
 * A short-lived floating score popup. SiphonFromPlayer places it at a random point on the player
 * and tweens it over 0.7 s toward a spot near the top-left of the camera rect. ShowAtLocation
 * places it at a given point and shrinks it in from 15x scale. Both go through ShowPoints, which
 * writes the text, colours it by sign and clamps the position into the camera rect. Both also set
 * a 0.7 s lifetime that Update counts down, frozen while the game is paused. When the lifetime
 * runs out the popup destroys itself.
 */
using UnityEngine;

public class PointsLabel : MonoBehaviour
{
    UILabel uilabel;
    public float visibleTime;
    float DISPLAY_TIME = 0.5f;
    Level level;
    Game _game;

    /// <summary>
    /// A negative value means no lifetime is running; Update counts down only after a Show method
    /// sets one.
    /// </summary>
    float _timeToLive = -1.0f;

    private void Awake()
    {
        _game = Game.CurrentGame();
        level = Level.CurrentLevel();
        uilabel = GetComponent<UILabel>();
    }

    private void Update()
    {
        if (_game.State == Game.GameState.Paused) { return; }

        if (_timeToLive >= 0.0f)
        {
            _timeToLive -= Time.deltaTime;
            if (_timeToLive < 0.0f) Destroy(gameObject);
        }
    }

    void SelfDestruct()
    {
        Destroy(gameObject);
    }

    public void SiphonFromPlayer(int points)
    {
        Player player = Player.CurrentPlayer();
        transform.localPosition = player.RandomPointOnPlayer();
        ShowPoints(points);

        // The target starts at the rect's top-left corner, moves in by 17.25% of the width and
        // down by 5% of the height. A 1000x600 rect gives (-327.5, 270, -9).
        Vector3 toPos = new Vector3(-level.cameraRect.width * 0.5f, level.cameraRect.height*0.5f, -9);
        toPos.x += (level.cameraRect.width * 0.1725f);
        toPos.y -= level.cameraRect.height * 0.05f;
        iTween.MoveTo(gameObject, iTween.Hash("position", toPos, "isLocal", true, "time", 0.7f));
        // The lifetime matches the tween time, so the popup is destroyed about as it arrives.
        _timeToLive = 0.7f;
    }

    public void ShowAtLocation(Vector3 location, int points)
    {
        transform.localPosition = location;
        ShowPoints(points);
        iTween.ScaleFrom(gameObject, new Vector3(15, 15, 1), 0.3f);
        _timeToLive = 0.7f;
    }

    private void ShowPoints(int points)
    {
        uilabel.alpha = 1.0f;
        uilabel.text = points.ToString();
        visibleTime = 0;

        // Zero counts as non-negative and is shown in green.
        if (points < 0)
        {
            uilabel.color = Color.red;
        }
        else
        {
            uilabel.color = Color.green;
        }

        // x and y are clamped to ±49% of the camera rect so the text stays on screen. A width of
        // 1000, for example, limits x to ±490.
        if (transform.localPosition.x > level.cameraRect.width * 0.49f)
        {
            transform.localPosition = new Vector3(level.cameraRect.width * 0.49f, transform.localPosition.y, transform.localPosition.z);
        }
        else if (transform.localPosition.x < -level.cameraRect.width * 0.49f)
        {
            transform.localPosition = new Vector3(-level.cameraRect.width*0.49f, transform.localPosition.y, transform.localPosition.z);
        }

        if (transform.localPosition.y > level.cameraRect.height*0.49f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, level.cameraRect.height*0.49f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < -level.cameraRect.height * 0.49f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -level.cameraRect.height*0.49f, transform.localPosition.z);
        }
    }
}
