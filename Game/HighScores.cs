/*
 * Keeps the best score for each game rank in PlayerPrefs and mirrors those scores on six labels.
 * Awake loads one int per ScoreType, defaulting to 0, and fills the labels. SetScore with a
 * Game.GameRank maps the rank to its ScoreType and forwards it; note that Medium maps to Normal.
 * The ScoreType overload stores the score only if it beats the record, sets isHighScore for that
 * call, then saves every entry and refreshes the labels. So isHighScore reflects only the latest
 * SetScore, and NewRecord reads it to decide whether to appear.
 */
using UnityEngine;

public class HighScores : MonoBehaviour
{
    /// <summary>
    /// These values index _highscores. ScoreType_Max is the count that sizes the array and bounds
    /// the loops, so any new type must be added before it.
    /// </summary>
    public enum ScoreType
    {
        Easy = 0,
        Normal,
        Masster,
        SuddenDeath,
        Gourmet,
        Infinite,

        ScoreType_Max
    }

    public UILabel easyLabel;
	public UILabel normalLabel;
	public UILabel 	massterLabel;
    public UILabel suddenDeathLabel;
    public UILabel gourmetLabel;
    public UILabel infiniteLabel;

    int[] _highscores;
   
    public bool isHighScore;

    private void Awake()
    {
        _highscores = new int[(int)ScoreType.ScoreType_Max];
        for (int i = 0; i < (int)ScoreType.ScoreType_Max; i++)
        {
            // The key is "highscores." followed by the enum name, for example highscores.Easy.
            // Renaming a member therefore orphans its stored score.
            _highscores[i] = PlayerPrefs.GetInt("highscores." + (ScoreType)i, 0);
        }

        UpdateUI();
    }

    private void UpdateUI()
    {
        easyLabel.text = _highscores[(int)ScoreType.Easy].ToString();
        normalLabel.text = _highscores[(int)ScoreType.Normal].ToString();
        massterLabel.text = _highscores[(int)ScoreType.Masster].ToString();
        suddenDeathLabel.text = _highscores[(int)ScoreType.SuddenDeath].ToString();
        gourmetLabel.text = _highscores[(int)ScoreType.Gourmet].ToString();
        infiniteLabel.text = _highscores[(int)ScoreType.Infinite].ToString();
    }

    public void SaveSettings()
    {
        for (int i = 0; i < (int)ScoreType.ScoreType_Max; i++)
        {
            PlayerPrefs.SetInt("highscores." + (ScoreType)i, _highscores[i]);
        }
        PlayerPrefs.Save();

        UpdateUI();
    }

    public void SetScore(int score, Game.GameRank gameRank)
    {
        // A rank with no case here leaves both the scores and isHighScore untouched.
        switch (gameRank)
        {
            case Game.GameRank.Easy:
                SetScore(score, ScoreType.Easy);
                break;
            case Game.GameRank.Medium:
                SetScore(score, ScoreType.Normal);
                break;
            case Game.GameRank.Masster:
                SetScore(score, ScoreType.Masster);
                break;
            case Game.GameRank.SuddenDeath:
                SetScore(score, ScoreType.SuddenDeath);
                break;
            case Game.GameRank.Infinite:
                SetScore(score, ScoreType.Infinite);
                break;
            case Game.GameRank.Gourmet:
                SetScore(score, ScoreType.Gourmet);
                break;
        }
    }

    public void SetScore(int score, ScoreType type)
    {
        isHighScore = false;

        // The comparison is strictly greater, so tying the record doesn't count. With a record of
        // 120, a score of 120 leaves everything unchanged and isHighScore false; a score of 121 is
        // stored and sets it true.
        if (score > _highscores[(int)type])
        {
            _highscores[(int)type] = score;
            isHighScore = true;
        }

        // All entries are written and saved even when nothing changed.
        SaveSettings();
    }
}
