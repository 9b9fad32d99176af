/*
 * A badge that appears only when the scene's HighScores reported a new record on its latest
 * SetScore. Each frame it positions itself just to the right of its score label.
 */
using UnityEngine;

public class NewRecord : UIElement
{
    public UILabel scoreLabel;

    private HighScores _highScores;

    public override void Awake()
    {
        base.Awake();
        _highScores = FindObjectOfType(typeof(HighScores)) as HighScores;
    }

    public override void Show(bool animated)
    {
        if (!_highScores.isHighScore) { return; }

        base.Show(animated);
    }

    private void Update()
    {
        // The badge sits at half the label's scaled width plus 16 units. For example, a relative
        // width of 5 at scale 20 gives x = 50 + 16 = 66.
        float pos = scoreLabel.relativeSize.x * scoreLabel.transform.localScale.x * 0.5f;
        transform.localPosition = new Vector3(pos+16.0f, transform.localPosition.y, transform.localPosition.z);
    }
}
