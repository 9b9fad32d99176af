/*
 * Runs the game's state machine, music and volume settings. Start enters Intro; StartGame resets
 * and starts the Level for a rank and enters Ingame; SetPaused, EndGame and ExitGame move between
 * the other states. SetState picks the music for each state and keeps the track position across a
 * pause, so resuming continues where it stopped. Other objects find this instance through
 * CurrentGame and read State and Rank before acting.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class Game : MonoBehaviour {

    float _savedMusicTime;

    #region States
    
    public enum GameRank
    {
        None = -1,
        Easy = 0,
        Medium,
        Hard,
        Masster,
        SuddenDeath,
        Infinite,
        Gourmet
    }

    public enum GameState
    {
        MainMenu = 0,
        Ingame,
        Paused,
        GameOver,
        Results,
        Intro
    }

    public enum Ending
    {
        Nothing = 0,
        GameOver,
        SingleCasualty,
        CityDestroyed,
        ContinentalDestruction,
        EarthDestruction,
        GourmetDead,
        GourmetSick,
        GourmetHappy,
        Ending_Max,
    }

    /// <summary>
    /// Set by StartGame, cleared to None by Start and ExitGame.
    /// </summary>
    public GameRank Rank { get; set; }

    public Ending ending { get; protected set; }

	public float timePlayed {
		get;
		private set;
	}

    #endregion
	
    #region Unity objects
    
    public GameObject gameSprites;

    public AudioClip titleMusic;
    public AudioClip gameMusic;
    public AudioClip gameMusicGourmet;
    public AudioClip gameMusicInfinite;
    public AudioClip gameMusicSuddenDeath;
    public AudioClip resultsMusic;

    Level _level;
    Player _player;
    HighScores _highScores;

    public Menu introMenu;
    public Menu mainMenu;
    public Menu pauseMenu;
    public ResultsController resultsMenu;

    public Particles particles;
    #endregion

    #region Public interface

    public static Game CurrentGame()
    {
        // Searches the scene on each call, so callers keep the result.
        return FindObjectOfType(typeof(Game)) as Game;
    }

    public GameState State 
    { 
        get { return _state; } 

        protected set { SetState(value); }
    }

    #endregion

    #region State handling

    GameState _state;

    void Awake()
    {
        _level = Level.CurrentLevel();
        _player = Player.CurrentPlayer();
        _highScores = FindObjectOfType(typeof(HighScores)) as HighScores;

        AudioListener.volume = PlayerPrefs.GetFloat("audio.volume", 1);
		audio.volume = PlayerPrefs.GetFloat("music.volume", 1);
    }

    // Use this for initialization
    void Start()
    {
        // Music ignores the listener volume, so AudioVolume sets the other sounds and MusicVolume
        // alone sets music.
        audio.ignoreListenerVolume = true;

        Rank = GameRank.None;
        ending = Ending.Nothing;

        Menu.HideAll(false);

		timePlayed = 0;

		SetState(GameState.Intro);
        
        introMenu.Show(true);
    }

    void OnApplicationPause(bool pauseStatus) {
        // Going to the background during play pauses and shows the pause menu; other states are
        // left as they are.
        if (pauseStatus && _state == GameState.Ingame) {
            SetPaused(true);
            pauseMenu.Show(true);
        }
    }

    public void StartGame(GameRank rank)
    {
        Rank = rank;

        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict["gameRank"] = rank.ToString();
        dict["controlMode"] = InputManager.Instance.controlType.ToString();

        Flurry.LogEventWithParameters("GameStart", dict);
        
        _level.Reset();
        _level.StartGame();
        // Zeroed so SetState starts the in-game track from the beginning.
        _savedMusicTime = 0;

        SetState(GameState.Ingame);
        (FindObjectOfType(typeof(CameraRotationManager)) as CameraRotationManager).SetGameOrientation();

		timePlayed = 0;
    }

    public float MusicVolume {
        get {
            return audio.volume;
        }
        set {
            audio.volume = value;
			PlayerPrefs.SetFloat("music.volume", value);
			PlayerPrefs.Save();
        }
    }

    public float AudioVolume {
        get {
            return AudioListener.volume;
        }
        set {
            AudioListener.volume = value;
			PlayerPrefs.SetFloat("audio.volume", value);
			PlayerPrefs.Save();
        }
    }

    public void SetPaused(bool paused)
    {
        SetState(paused ? GameState.Paused : GameState.Ingame);
        particles.SetPaused(paused);
    }

    public void ExitGame(bool playFormation = true)
    {
        if (_state == GameState.Paused)
        {
            // Undoes SetPaused(true) before StopAll.
            particles.SetPaused(false);
        }

        particles.StopAll();
        // Every collidable still in the scene is removed.
        AbstractCollidables[] collidables = FindObjectsOfType(typeof(AbstractCollidables)) as AbstractCollidables[];
        foreach (AbstractCollidables collectible in collidables)
        {
            collectible.Cleanup();
        }
        
        SetState(GameState.MainMenu);
        (FindObjectOfType(typeof(CameraRotationManager)) as CameraRotationManager).SetMenuOrientation();

        Rank = GameRank.None;
        ending = Ending.Nothing;

        _level.Reset();
        _player.Reset(playFormation);
    }

    System.Collections.IEnumerator ShowResultsAfterDelay()
    {
        // Results menu and music come 2.1 seconds after EndGame.
        yield return new WaitForSeconds(2.1f);

        resultsMenu.Show(true);

        audio.clip = resultsMusic;
        audio.loop = true;
        audio.Play();
    }

    public void EndGame(Ending finalEnding)
    {
        SetState(GameState.Results);

        ending = finalEnding;
        // Uses the meteor's mass and score at the moment the game ends.
        resultsMenu.ConfigureForEnding(ending, _player.CurrentMass, _player.scoreValue.Score);
        if (ending == Ending.GameOver)
        {
            (FindObjectOfType(typeof(GameOverLabel)) as GameOverLabel).Display();
        }

        _highScores.SetScore(_player.scoreValue.Score, Rank);
        Achievements.instance.GameEnded(Rank, ending, _player.scoreValue.Score);

        StartCoroutine(ShowResultsAfterDelay());
    }

    public void RestartMusic()
    {
        audio.time = 0;
        audio.Play();
    }

    public void SetState(GameState state)
    {

        switch(state)
        {
            case GameState.MainMenu:
            case GameState.Intro:
                audio.clip = titleMusic;
                audio.loop = true;
                if (!audio.isPlaying)
                {
                    audio.Play();
                }
                // Menus scroll at level speed 4 right away.
                _level.SetSpeedInstant(4);
                break;
            case GameState.Ingame:
                if (Rank == GameRank.Gourmet)
                {
                    audio.clip = gameMusicGourmet;
                }else if(Rank == GameRank.Infinite)
                {
                    audio.clip = gameMusicInfinite;
                }else if(Rank == GameRank.SuddenDeath)
                {
                    audio.clip = gameMusicSuddenDeath;
                }
                else
                {
                    audio.clip = gameMusic;
                }
                
                // Play first, then seek: resumes at the paused point, or at 0 after StartGame.
                audio.Play();
                audio.time = _savedMusicTime;
                audio.loop = false;
                break;
            case GameState.Paused:
                // Saved so the next Ingame resumes here.
                _savedMusicTime = audio.time;
                audio.Pause();
                break;
        }

        // GameOver and Results only record the state; music is left as it is.
        _state = state;
    }

	void Update() {
        // Pauses music that is playing again while the game is paused, saving its time first.
        if (_state == GameState.Paused && audio.isPlaying) {
            _savedMusicTime = audio.time;
            audio.Pause();
        }

		if (_state == GameState.Ingame) {
			// Counts only in-game time, so pauses and menus are excluded.
			timePlayed += Time.deltaTime;
		}
	}
    #endregion
}
