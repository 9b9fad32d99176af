/*
 * Keeps running game statistics in PlayerPrefs and turns them into leaderboard scores and
 * achievement progress, sent through Unity's Social API and a Google Play binding. Awake signs in
 * to both services and fills the rank-to-leaderboard and ending-to-achievement tables. Once Social
 * authentication succeeds, the loaded achievement percentages are written back into the same
 * PlayerPrefs counters the game increments, so counting resumes from the reported progress. Game
 * code calls GameEnded and the other public hooks, which bump counters, save PlayerPrefs and pass
 * a 0 to 1 fraction to ReportProgress. ReportProgress scales that to a percent for the Social API
 * and, on completion, unlocks the id from ConvertToGooglePlay.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Records game results in PlayerPrefs and reports leaderboard scores and achievement unlocks to
/// Google Play Games and Game Center.
/// </summary>
public class Achievements : MonoBehaviour 
{
	private string[] _leaderboards;
	private string[] _endings;

	/// <summary>
	/// Each read searches the scene with FindObjectOfType instead of caching, and yields null when
	/// no Achievements object exists.
	/// </summary>
	public static Achievements instance
	{
		get { return GameObject.FindObjectOfType(typeof (Achievements)) as Achievements; }
	}

	void Awake()
	{
		// Setup
		GoogleGamesBinding.DoSignIn();
		Social.localUser.Authenticate(DidAuthenticate);
		
		// Access Google Play leaderboards for each mode
		_leaderboards = new string[7];
        // Indexed by (int)GameRank. Index 2 is never assigned and index 6 is set to null, so both
        // stay null and ReportScore returns before sending anything for those ranks.
        _leaderboards[0] = "LEADERBOARD_ID_EASY"; //GameRank.Easy
        _leaderboards[1] = "LEADERBOARD_ID_MEDIUM"; //GameRank.Medium
        _leaderboards[6] = null;                 //GameRank.Gourmet
        _leaderboards[3] = "LEADERBOARD_ID_MASSTER"; //GameRank.Masster
        _leaderboards[4] = "LEADERBOARD_ID_SUDDENDEATH"; //GameRank.SuddenDeath
        _leaderboards[5] = "LEADERBOARD_ID_INFINITE"; //GameRank.Infinite

		// Indexed by (int)Game.Ending. Null entries mark endings with no achievement; GameEnded
		// skips them when counting toward ending.all, leaving seven counted keys.
		_endings = new string[(int)Game.Ending.Ending_Max];
		_endings[0] = null; //Nothing
		_endings[1] = null; //GameOver
		_endings[2] = "ending.singlecasualty";    //SingleCasualty
		_endings[3] = "ending.citydestroyed";     //CityDestroyed
		_endings[4] = "ending.continentannihilated"; //ContinentalDestruction
		_endings[5] = "ending.planetaryobliteration"; //EarthDestruction
		_endings[6] = "ending.deadlypizza";          //GourmetDead
		_endings[7] = "ending.nastypizza";           //GourmetSick
		_endings[8] = "ending.deliciouspizza";       //GourmetHappy		 
	}

	/// <summary>
	/// On failure nothing is loaded, and the PlayerPrefs counters keep their local values.
	/// </summary>
	void DidAuthenticate(bool success)
	{
		if (success)
			Social.LoadAchievements(DidLoadAchievements);
	}

	/// <summary>
	/// Converts a service percentage back into a count, truncating toward zero: 50 percent of max 2
	/// stores 1, and 37.5 percent of max 25 gives 9.375, stored as 9. It overwrites, so a higher
	/// local count is replaced by the reported one.
	/// </summary>
	void SetPref(string pref, double pct, int max)
	{
		PlayerPrefs.SetInt(pref, (int)(((pct * 0.01) * max)));
	}
	
	void DidLoadAchievements(IAchievement[] achievements)
	{
		if (achievements.Length == 0)
			return;

		foreach (IAchievement achievement in achievements)
		{
			// Ending keys end up as 0 or 1, and only 100 percent completion stores 1, matching the
			// flags GameEnded sums for ending.all.
			if (achievement.id.StartsWith("ending."))
				SetPref(achievement.id, achievement.percentCompleted, 1);

			if (achievement.id == "classic.doublepostman")
				SetPref("classic.postmanDeaths", achievement.percentCompleted, 2);

			if (achievement.id == "general.1million")
				SetPref("player.totalScore", achievement.percentCompleted, 1000000);

			if (achievement.id == "gourmet.deliver100")
				SetPref("gourmet.totalpizzas", achievement.percentCompleted, 100);

			// The key is built from the enum name, the same way TrackCollection builds it, so both
			// read and write one counter.
			if (achievement.id == "general.25satellites")
				SetPref("collectible." + AbstractCollidables.CollectibleType.Satellite, achievement.percentCompleted, 25);

			if (achievement.id == "general.invulnerable")
				SetPref("collectible." + AbstractCollidables.CollectibleType.UFO, achievement.percentCompleted, 20);

			if (achievement.id == "general.invulnerable100mines")
				SetPref("invulnerable.mines", achievement.percentCompleted, 100);

			if (achievement.id == "general.100mines")
				SetPref("collectible." + AbstractCollidables.CollectibleType.Mine, achievement.percentCompleted, 100);
		}
    }

    void ReportScore(string leaderboard, int score)
    {
		Debug.Log("Leaderboard: " + leaderboard + " (" + score + ")");

        // The score is logged first, so rank slots without a leaderboard still show in the log.
        if (leaderboard == null || leaderboard.Length == 0)
            return;

		// The Social report goes out regardless of Google Play sign-in, which only gates the
		// second submission.
		Social.ReportScore(score, leaderboard, DidReportScore);

		// When not signed in to Google Play, the score is dropped there; nothing here keeps it for later.
		if (GoogleGamesBinding.GetIsSignedIn())
			GoogleGamesBinding.DoSubmitScoreImmediate(leaderboard, score);
    }

	void DidReportScore(bool success)
	{
	}

    void ReportProgress(string achievement, double progress)
    {
		// Input is a fraction clamped to 0..1 and sent as a percent: 3 pizzas toward deliver10 is
		// 0.3, reported as 30; a fraction of 1.4 is capped at 100.
		progress = (progress < 0 ? 0 : progress > 1 ? 1 : progress) * 100.0;
		Debug.Log("Achievement: " + achievement + " (" + progress + ")");

		if (achievement == null || achievement.Length == 0)
			return;

		Social.ReportProgress(achievement, progress, DidReportProgress);

		// Only full completion is sent to Google Play, which takes unlocks alone.
		if (GoogleGamesBinding.GetIsSignedIn() && progress >= 100)
			GoogleGamesBinding.DoUnlockAchievementImmediate(ConvertToGooglePlay(achievement));
    }

	void DidReportProgress(bool success)
	{
	}

	//Returns the new value and manages saving the results
	int IncrementPlayerPref(string key, int increment)
	{
		// Missing keys start at 0. The value is not flushed to disk here; each caller ends with
		// PlayerPrefs.Save.
		int val = PlayerPrefs.GetInt(key, 0);
		val += increment;
		PlayerPrefs.SetInt(key, val);
		return val;
	}

	bool IsClassic(Game.GameRank rank)
    {
        return rank == Game.GameRank.Easy || rank == Game.GameRank.Medium || rank == Game.GameRank.Masster;
    }

    public void GameEnded(Game.GameRank rank, Game.Ending ending, int score)
    {
        //After each game, a leaderboard is updated and then checked if an ending was achieved.
        //An ending unlocks a corresponding achievement and may unlock a multi-round achievement.

        //Update the leaderboard
        string leaderboard = _leaderboards[(int)rank];
        // A rank whose slot holds null reports nothing beyond the log line.
        ReportScore(leaderboard, score);
        
        //Register ending
        if (ending != Game.Ending.GameOver && ending != Game.Ending.Nothing) //Something special has happened!
        {
			string endingStr = _endings[(int)ending];
			// The flag is stored under the base key before any rank suffix is added, so
			// EarthDestruction counts once toward ending.all on any rank.
			PlayerPrefs.SetInt(endingStr, 1);

            //Additional endings for end-of-the-world
            if (ending == Game.Ending.EarthDestruction)
            {
                // The suffix changes only the reported achievement id. Ranks other than these
                // three report the base id, which ConvertToGooglePlay passes through unchanged.
                if (rank == Game.GameRank.Easy)   endingStr = endingStr + ".easy";
                if (rank == Game.GameRank.Medium) endingStr = endingStr + ".normal";
                if (rank == Game.GameRank.Masster) endingStr = endingStr + ".masster";
            }

            ReportProgress(endingStr, 1.0);

			//Compare number achieved vs number possible
			int achieved = 0;
			// Example: with three of the seven keys flagged, pctAll is 3 / 7, about 0.43, reported
			// as roughly 42.9 percent.
			int possible = 0;
			for (int i = 0; i < _endings.Length; i++)
			{
				if (_endings[i] == null)
					continue;
				possible += 1;
				achieved += PlayerPrefs.GetInt(_endings[i], 0);
			}
			double pctAll = (double) achieved / possible;
			ReportProgress("ending.all", pctAll);
        }

        //classic.doublepostman
		if (ending == Game.Ending.SingleCasualty)
        {
			// Two SingleCasualty endings complete the achievement: the first reports 0.5, the
			// second 1.0.
			int result = IncrementPlayerPref("classic.postmanDeaths", 1);
            ReportProgress("classic.doublepostman", result / 2.0);
        }

        //general.1million
        if (IsClassic(rank))
		{
			// Only classic ranks add to the total. A game scoring 250000 with nothing stored
			// before reports 0.25.
			int result = IncrementPlayerPref("player.totalScore", score);
			ReportProgress("general.1million", result / 1000000.0);
		}

		//general.playallmodes
		PlayerPrefs.SetInt("played." + rank, 1);
		// Each rank's flag is set to 1 rather than incremented, so repeat plays of a rank add
		// nothing: playing Easy and Gourmet gives 2 / 6, about 33.3 percent.
		int totalPlayed = 0;
		// Ranks run consecutively from 0 with Gourmet last. Skipping Hard leaves the six playable
		// ranks, matching the divisor of 6.
		for (Game.GameRank playedRank = 0; playedRank <= Game.GameRank.Gourmet; playedRank += 1)
		{
			if (playedRank == Game.GameRank.Hard)
				continue;
			totalPlayed += PlayerPrefs.GetInt("played." + playedRank, 0);
		}
		ReportProgress("general.playallmodes", totalPlayed / 6.0);

        //suddendeath.positivescore
		if (rank == Game.GameRank.SuddenDeath && score > 0)
        {
            ReportProgress("suddendeath.positivescore", 1.0);
        }

		// One save covers every counter this method changed.
		PlayerPrefs.Save();
    }

    /// <summary>
    /// pctGoodToppings is on a 0 to 100 scale, and both extremes are tested inclusively. The
    /// single-topping check needs more than the configured good threshold, not equality.
    /// </summary>
    public void GourmetEnded(float pctGoodToppings, bool singleTopping)
    {
        //gourmet.perfectpizza
		if (pctGoodToppings >= 100)
        {
            ReportProgress("gourmet.perfectpizza", 1.0);
        }

        //gourmet.worstpizza
		if (pctGoodToppings <= 0)
        {
            ReportProgress("gourmet.worstpizza", 1.0);
        }

        //gourmet.singletopping
        if (singleTopping && pctGoodToppings > Game_Config.GOURMET_GOOD_REQ)
        {
            ReportProgress("gourmet.singletopping", 1.0);
        }

        //gourmet.deliver10
        //gourmet.deliver100
		int result = IncrementPlayerPref("gourmet.totalpizzas", 1);

		// One counter feeds both goals: the fifth pizza reports 0.5 toward deliver10 and 0.05
		// toward deliver100, and later pizzas keep sending 1.0 to deliver10 after the clamp.
		ReportProgress("gourmet.deliver10", result / 10.0);
        ReportProgress("gourmet.deliver100", result / 100.0);

		PlayerPrefs.Save();
    }

    /// <summary>
    /// No counters are touched here, so nothing is saved. Round thresholds are strict: a round
    /// value of exactly 10 unlocks 1round but not 10rounds.
    /// </summary>
    public void SuddenDeathEnded(int round, float timePlayed)
    {
        //suddendeath.instantdeath
        if (timePlayed < 4.0)
        {
            ReportProgress("suddendeath.instantdeath", 1.0);
        }

        //suddendeath.1round
        if (round > 1)
        {
            ReportProgress("suddendeath.1round", 1.0);
        }

        //suddendeath.10rounds
        if (round > 10)
        {
            ReportProgress("suddendeath.10rounds", 1.0);
        }
    }

	/// <summary>
	/// Strict thresholds as in SuddenDeathEnded: round 21 reports all three, while round 20 reports
	/// only the first two.
	/// </summary>
	public void InfiniteEnded(int round)
	{
		//endless.1round
		if (round > 1)
			ReportProgress("endless.1round", 1.0);

		//endless.10rounds
		if (round > 10)
			ReportProgress("endless.10rounds", 1.0);

		//endless.20rounds
		if (round > 20)
			ReportProgress("endless.20rounds", 1.0);
	}

    public void TrackCollection(AbstractCollidables.CollectibleType collectibleType, Game.GameRank rank)
    {
        // Counting stops here for other ranks, so collectibles picked up there never reach the
        // counters or the achievements.
        if (!IsClassic(rank) && rank != Game.GameRank.Gourmet) //Only track this if the player is playing Classic or Gourmet mode
            return;

		//Saves stats & provides current val
		int result = IncrementPlayerPref("collectible." + collectibleType, 1);

		//general.25satellites
        if (collectibleType == AbstractCollidables.CollectibleType.Satellite)
        {
			ReportProgress("general.25satellites", result / 25.0);
        }
        
        //general.invulnerable
        if (collectibleType == AbstractCollidables.CollectibleType.UFO)
        {
			ReportProgress("general.invulnerable", result / 20.0);
        }

        //general.invulnerable100mines
        //general.100mines
        if (collectibleType == AbstractCollidables.CollectibleType.Mine)
        {
            // The collectible counter above is bumped either way. A mine taken while invulnerable
            // also bumps invulnerable.mines and reports only that goal, so general.100mines is not
            // updated until the next non-invulnerable mine.
            if (Player.CurrentPlayer().isInvulnerable)
            {
				int invulnerableMines = IncrementPlayerPref("invulnerable.mines", 1);
				ReportProgress("general.invulnerable100mines", invulnerableMines / 100.0);
            }
            else
            {
                ReportProgress("general.100mines", result / 100.0);
            }
        }

        PlayerPrefs.Save();
    }

    public void RegisterBlackHoleDeath()
    {
        //general.blackholedeath
        ReportProgress("general.blackholedeath", 1.0);
    }

    public void ReachedMaximumSize()
    {
        //general.maximumsize
        ReportProgress("general.maximumsize", 1.0);
    }

	/// <summary>
	/// Both this threshold and the 15-second one in RegisterTimeAtMax are inclusive and are
	/// reported afresh on every qualifying call.
	/// </summary>
	public void RegisterTimeAtMin(float time)
	{
		//10s at minimum size
		if (time >= 10)
		{
			ReportProgress("general.minfor10secs", 1.0);
		}
	}

	public void RegisterTimeAtMax(float time)
	{
		//15s at maximum size
		if (time >= 15)
		{
			ReportProgress("general.maxfor15secs", 1.0);
		}
	}

	/// <summary>
	/// Ids without a case are returned unchanged, so the Google Play unlock is attempted with the
	/// Social id itself.
	/// </summary>
	private string ConvertToGooglePlay(string achievement)
	{
		switch (achievement)
		{
		case "ending.singlecasualty": return "ACHIEVEMENT_ID_ENDING_SINGLECASUALTY";
		case "ending.citydestroyed": return "ACHIEVEMENT_ID_ENDING_CITYDESTROYED";
		case "ending.continentannihilated": return "ACHIEVEMENT_ID_ENDING_CONTINENTANNIHILATED";
		case "ending.planetaryobliteration.easy": return "ACHIEVEMENT_ID_ENDING_PLANETARYOBLITERATION_EASY";
		case "ending.planetaryobliteration.normal": return "ACHIEVEMENT_ID_ENDING_PLANETARYOBLITERATION_NORMAL"; 
		case "ending.planetaryobliteration.masster": return "ACHIEVEMENT_ID_ENDING_PLANETARYOBLITERATION_MASSTER"; 
		case "ending.deadlypizza": return "ACHIEVEMENT_ID_ENDING_DEADLYPIZZA"; 
		case "ending.nastypizza": return "ACHIEVEMENT_ID_ENDING_NASTYPIZZA"; 
		case "ending.deliciouspizza": return "ACHIEVEMENT_ID_ENDING_DELICIOUSPIZZA"; 
		case "ending.all": return "ACHIEVEMENT_ID_ENDING_ALL"; 
		case "general.playallmodes": return "ACHIEVEMENT_ID_GENERAL_PLAYALLMODES"; 
		case "general.maximumsize": return "ACHIEVEMENT_ID_GENERAL_MAXIMUMSIZE"; 
		case "general.maxfor15secs": return "ACHIEVEMENT_ID_GENERAL_MAXFOR15SECS"; 
		case "general.minfor10secs": return "ACHIEVEMENT_ID_GENERAL_MINFOR10SECS"; 
		case "general.blackholedeath": return "ACHIEVEMENT_ID_GENERAL_BLACKHOLEDEATH"; 
		case "classic.doublepostman": return "ACHIEVEMENT_ID_CLASSIC_DOUBLEPOSTMAN"; 
		case "general.invulnerable": return "ACHIEVEMENT_ID_GENERAL_INVULNERABLE"; 
		case "general.25satellites": return "ACHIEVEMENT_ID_GENERAL_25SATELLITES"; 
		case "general.100mines": return "ACHIEVEMENT_ID_GENERAL_100MINES"; 
		case "general.invulnerable100mines": return "ACHIEVEMENT_ID_GENERAL_INVULNERABLE100MINES"; 
		case "general.1million": return "ACHIEVEMENT_ID_GENERAL_1MILLION"; 
		case "gourmet.perfectpizza": return "ACHIEVEMENT_ID_GOURMET_PERFECTPIZZA"; 
		case "gourmet.worstpizza": return "ACHIEVEMENT_ID_GOURMET_WORSTPIZZA"; 
		case "gourmet.singletopping": return "ACHIEVEMENT_ID_GOURMET_SINGLETOPPING"; 
		case "gourmet.deliver10": return "ACHIEVEMENT_ID_GOURMET_DELIVER10"; 
		case "gourmet.deliver100": return "ACHIEVEMENT_ID_GOURMET_DELIVER100"; 
		case "suddendeath.positivescore": return "ACHIEVEMENT_ID_SUDDENDEATH_POSITIVESCORE"; 
		case "suddendeath.instantdeath": return "ACHIEVEMENT_ID_SUDDENDEATH_INSTANTDEATH"; 
		case "suddendeath.1round": return "ACHIEVEMENT_ID_SUDDENDEATH_1ROUND";
		case "suddendeath.10rounds": return "ACHIEVEMENT_ID_SUDDENDEATH_10ROUNDS"; 
		case "endless.1round": return "ACHIEVEMENT_ID_ENDLESS_1ROUND";
		case "endless.10rounds": return "ACHIEVEMENT_ID_ENDLESS_10ROUNDS"; 
		case "endless.20rounds": return "ACHIEVEMENT_ID_ENDLESS_20ROUNDS"; 
		}
		
		return achievement;
	}
}
