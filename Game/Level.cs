/*
 * Runs one round of a timed space run. A 60-unit clock decides which of three stages is active,
 * how fast the background scrolls, how much of the player's mass erodes each frame, when the
 * screen shakes, and which collectibles and hazard patterns appear. LoadSpawn turns per-stage
 * counts from Spawn_Config into shuffled spawn charts. Each Update first sets stage and speed in
 * UpdateBackgroundSpeed, then advances the clock, erodes mass and walks the active chart in
 * UpdateSpawn. Reset and StartGame both prepare a round, and Update does only background work
 * until StartGame sets isGameStarted. Most ranks end once the clock reaches -4, while Infinite and
 * SuddenDeath loop through checkpoints that rebuild the charts and restart the clock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level : MonoBehaviour {
    /// <summary>
    /// Size of the prefab table and of the per-type count arrays. Collectible type ids 1 to 19
    /// index both, and 0 serves as the empty marker in spawn charts.
    /// </summary>
    private const int COLLECTIBLE_TYPE_COUNT = 20;
    /// <summary>
    /// Stage lengths in clock units. Deep runs while timeRemaining goes from 60 to 40, middle from
    /// 40 to 10, and close from 10 to 0. These match the thresholds in UpdateBackgroundSpeed and
    /// the elapsed-time bases in UpdateSpawn, and LoadSpawn divides each by its spawn total to
    /// space spawns evenly.
    /// </summary>
    public const float DEEP_TIME = 20.0f;
    public const float MIDDLE_TIME = 30.0f;
    public const float CLOSE_TIME = 10.0f;
    public const float EARTH_TIME = 4.0f;
    /// <summary>
    /// Infinite and SuddenDeath checkpoints begin once timeRemaining drops below -3.
    /// </summary>
    public const int ENDLESS_CHKPT_TIME = 3;
    /// <summary>
    /// Mass erosion in UpdatePlayerInGame applies only while timeRemaining is above -3.
    /// </summary>
    public const int REAL_END_TIME = 3;
    public Camera gameCamera;
    public Rect cameraRect;
    public Game game;
    public Player player;
    public Background background;

    public GameObject gameSprites;
    public bool isRestarting;
    public Vector2 _shakeOffSet;

    /// <summary>
    /// Clock time that runs at half speed at the start of a round, set per rank in
    /// ResetTimeRemaining. With 6, the first 12 real seconds use up only 6 clock units.
    /// </summary>
    private float _extraTime = 6;
    /// <summary>
    /// Stays true until LastCollectible receives a second, different non-None type. Its value is
    /// reported to Achievements when a Gourmet round ends.
    /// </summary>
    private bool _singleTopping = true;
    
    public List<GameObject> enemies = new List<GameObject>();

    /// <summary>
    /// Both values grow only through the ShakePower and ShakeTime setters, which keep the larger
    /// value. Reset zeroes them directly, and Update counts _shakeTime down.
    /// </summary>
    private float _shakePower;
    private float _shakeTime;
    private bool squareSpark;
    private bool flashingStars;

    /// <summary>
    /// Shuffled list of collectible type ids for the deep stage, built by LoadSpawn. The paired
    /// index is the next entry UpdateSpawn will consume, and the middle and close pairs work the
    /// same way.
    /// </summary>
    private int[] deepSpawnChart;
    public int deepSpawnIndex;
    private int[] middleSpawnChart;
    public int middleSpawnIndex;
    private int[] closeSpawnChart;
    public int closeSpawnIndex;
    /// <summary>
    /// Countdown of the checkpoint pause, shared by UpdateEndless and UpdateSuddenDeath. While it
    /// is positive, both skip their checkpoint trigger.
    /// </summary>
    private float timeEndlessDelay = 0;
    /// <summary>
    /// Number of checkpoints passed, zeroed by Reset. It feeds the Spawn_Config lookups, the speed
    /// and erosion growth in the looping ranks, and the bonus sizes.
    /// </summary>
    public int checkpointCount;

    /// <summary>
    /// SpawnCollectible substitutes one of these in a third of Gourmet spawns, using
    /// gourmetGoalNext when it is not None.
    /// </summary>
    public AbstractCollidables.CollectibleType gourmetGoal;
    public AbstractCollidables.CollectibleType gourmetGoalNext;

    /// <summary>
    /// Clock units between consecutive chart entries for each stage, set by LoadSpawn as the stage
    /// length divided by the entry count.
    /// </summary>
    public float deepIncrement = 0;
    public float middleIncrement = 0;
    public float closeIncrement = 0;

    /// <summary>
    /// Set each in-game frame by UpdateBackgroundSpeed from timeRemaining, and read by UpdateSpawn
    /// to pick which chart to walk.
    /// </summary>
    public SpaceStage currentStage;

    public enum SpaceStage {
        DeepSpace,
        MiddleSpace,
        CloseSpace
    }

    public enum Stage {
        Deep,
        Middle,
        Close,
        Earth
    }

    /// <summary>
    /// The setter only raises the value: assigning 5 while it holds 9 leaves 9, so a request never
    /// weakens or shortens a shake already running.
    /// </summary>
    public float ShakePower {
        get {
            return _shakePower;
        }
        set {
            _shakePower = Mathf.Max(_shakePower, value);
        }
    }
    public float ShakeTime {
        get {
            return _shakeTime;
        }
        set {
            _shakeTime = Mathf.Max(_shakeTime, value);
        }
    }
    public Stage stage {
        get;
        protected set;
    }
    /// <summary>
    /// Filled only on Easy rank by SpawnCollectible, with one tip prefab per collectible type the
    /// first time that type spawns. Reset clears it.
    /// </summary>
    public Dictionary<AbstractCollidables.CollectibleType, GameObject> collectionTips;
    /// <summary>
    /// Counted down in Update before the clock runs. When it reaches zero, the player's mass is set
    /// to Player.BASE_MASS.
    /// </summary>
    public float introTimeRemaining;
    /// <summary>
    /// Round clock, set to 60 by ResetTimeRemaining and decreased only while the player is alive.
    /// It goes negative after the stages end, which is when endings and checkpoints fire.
    /// </summary>
    public float timeRemaining;
    /// <summary>
    /// Delay before the clock and spawning start. Reset sets it to 2, and checkpoint restarts set
    /// it to 0.
    /// </summary>
    public float timeBeforeStartSpawning;
    private int lastMomentSlowMo;
    private bool isGameOver;
    private bool isGameStarted;
    private bool isGameCompleted;

    /// <summary>
    /// Counts used for the Gourmet ending ratio. Within this class only Reset writes them.
    /// </summary>
    public int BadToppings;
    public int GoodToppings;
    private GameObject[] _prefabs;
    private InfiniteRoundLabel _checkpointLabel;

    public AbstractCollidables.CollectibleType _lastCollectible;

    /// <summary>
    /// Searches the scene on every call and returns null when no Level exists.
    /// </summary>
    public static Level CurrentLevel() {
        return FindObjectOfType(typeof(Level)) as Level;
    }

    /// <summary>
    /// Loads prefabs and caches the checkpoint label before any Start runs, so ResetTimeRemaining
    /// in Start can already show the label.
    /// </summary>
    void Awake() {
        LoadPrefabs();
        
        // Camera size in world units, rescaled so its height is exactly 800 with the aspect ratio
        // kept. A 600 by 400 rect gets scaleup 2 and becomes 1200 by 800. SpawnPattern builds its
        // positions from this rect.
        cameraRect = new Rect(0, 0, gameCamera.GetScreenWidth() * gameCamera.orthographicSize, gameCamera.GetScreenHeight() * gameCamera.orthographicSize);
        if (cameraRect.height != 800) {
            float scaleup = 800.0f / cameraRect.height;
            cameraRect.height *= scaleup;
            cameraRect.width *= scaleup;
        }
        
        collectionTips = new Dictionary<AbstractCollidables.CollectibleType, GameObject>();
        _checkpointLabel = FindObjectOfType(typeof(InfiniteRoundLabel)) as InfiniteRoundLabel;
    }

    /// <summary>
    /// Resets only the clock and its half-speed budget, not the spawn indices or the stage;
    /// checkpoint restarts reset those themselves. Gourmet gets 4.5, Infinite and SuddenDeath get
    /// 0, and every other rank gets 6.
    /// </summary>
    public void ResetTimeRemaining() {
        if (game.Rank == Game.GameRank.Gourmet) {
            _extraTime = 4.5f;
        } else if (game.Rank == Game.GameRank.Infinite || game.Rank == Game.GameRank.SuddenDeath) {
            _extraTime = 0;
        } else {
            _extraTime = 6;
        }
        timeRemaining = 60;
        
        // The looping ranks show the checkpoint label cached in Awake.
        if (game.Rank == Game.GameRank.SuddenDeath || game.Rank == Game.GameRank.Infinite) {
            _checkpointLabel.Show();
        }
    }

    /// <summary>
    /// Prepares a round without building spawn charts, which is StartGame's job. Because
    /// checkpointCount is zeroed here, a StartGame that follows Reset loads the checkpoint-0
    /// charts.
    /// </summary>
    public void Reset() {
        ResetTimeRemaining();

        timeBeforeStartSpawning = 2f;
        introTimeRemaining = 0f;

        deepSpawnIndex = 0;
        middleSpawnIndex = 0;
        closeSpawnIndex = 0;

        currentStage = SpaceStage.DeepSpace;

        checkpointCount = 0;

        collectionTips.Clear();
        GoodToppings = 0;
        BadToppings = 0;
        // Clears any leftover shake offset on the sprite parent.
        gameSprites.transform.localPosition = Vector3.zero;
        _shakePower = 0;
        _shakeTime = 0;
        _singleTopping = true;
        _lastCollectible = AbstractCollidables.CollectibleType.None;
        Erosion = 0;
    }

    /// <summary>
    /// Update skips all clock, spawn and shake work until isGameStarted is set here.
    /// isGameCompleted is cleared so the clock-based ending can fire again in this round.
    /// </summary>
    public void StartGame() {
        InputManager.Instance.Reset();
        LoadSpawn();
        
        if (game.Rank == Game.GameRank.Gourmet) {
            // Gourmet rounds add a background constellation at 40 percent of the camera height on
            // the negative y side.
            background.AddConstellation(-cameraRect.height * 0.4f);
        }
        
        isGameStarted = true;
        isGameCompleted = false;
        isGameOver = false;
    }

    /// <summary>
    /// Starting at speed 4 matches the target UpdateBackgroundSpeed uses outside play, so nothing
    /// eases in on the first frame.
    /// </summary>
    void Start() {
        SetSpeedInstant(4f);
        ResetTimeRemaining();
    }

    /// <summary>
    /// Builds the three spawn charts for the current rank and checkpointCount. Each chart's length
    /// is the sum of its per-type counts from Spawn_Config, and each type id is then written into
    /// that many empty slots. With counts of 2 for type 1 and 1 for type 5, the deep chart has 3
    /// slots, for example [1, 5, 1], and deepIncrement is 20 / 3. Spawn indices are not touched
    /// here.
    /// </summary>
    public void LoadSpawn() {
        int[] deepLevel = new int[COLLECTIBLE_TYPE_COUNT];
        int[] middleLevel = new int[COLLECTIBLE_TYPE_COUNT];
        int[] closeLevel = new int[COLLECTIBLE_TYPE_COUNT];
        int deepNotNull = 0;
        int middleNotNull = 0;
        int closeNotNull = 0;

        // Starts at 1 because 0 marks an empty chart slot and has no prefab.
        for (int i = 1; i < COLLECTIBLE_TYPE_COUNT; ++i) {
            deepLevel[i] = Spawn_Config.getValue(game.Rank, SpaceStage.DeepSpace, (AbstractCollidables.CollectibleType)i, checkpointCount);
            deepNotNull += deepLevel[i];
            middleLevel[i] = Spawn_Config.getValue(game.Rank, SpaceStage.MiddleSpace, (AbstractCollidables.CollectibleType)i, checkpointCount);
            middleNotNull += middleLevel[i];
            closeLevel[i] = Spawn_Config.getValue(game.Rank, SpaceStage.CloseSpace, (AbstractCollidables.CollectibleType)i, checkpointCount);
            closeNotNull += closeLevel[i];
        }

        deepSpawnChart = new int[deepNotNull];
        middleSpawnChart = new int[middleNotNull];
        closeSpawnChart = new int[closeNotNull];

        // The same type order is used for all three charts, but each type lands in random free
        // slots, so the charts come out shuffled.
        for (int i = 1; i < COLLECTIBLE_TYPE_COUNT; ++i) {
            spawnHelperLoop(deepLevel[i], i, deepSpawnChart);
            spawnHelperLoop(middleLevel[i], i, middleSpawnChart);
            spawnHelperLoop(closeLevel[i], i, closeSpawnChart);
        }

        // Float division. A stage with a zero total gets an infinite increment; in UpdateSpawn, 0
        // times infinity is NaN, which fails the while test, so that stage spawns nothing.
        deepIncrement = DEEP_TIME / deepNotNull;
        middleIncrement = MIDDLE_TIME / middleNotNull;
        closeIncrement = CLOSE_TIME / closeNotNull;
    }

    /// <summary>
    /// Places one type id count times. Because the chart length equals the sum of all counts, the
    /// charts end up completely filled.
    /// </summary>
    private void spawnHelperLoop(int count, int spawn, int[] spawnChart) {
        for(int i = 0; i < count; i++) {
            TryPlaceSpawn(spawn, spawnChart);
        }
    }

    /// <summary>
    /// Tries 50 random slots for an empty one. The integer Random.Range excludes its upper bound,
    /// so every probe is a valid index.
    /// </summary>
    private void TryPlaceSpawn(int spawn, int[] spawnChart) {
        for (int i = 0; i < 50; ++i) {
            int randomIndex = UnityEngine.Random.Range(0, spawnChart.Length);
            if (spawnChart[randomIndex] == 0) {
                spawnChart[randomIndex] = spawn;
                return;
            }
        }
        
        // The fallback scan takes the first empty slot in order, so a placement succeeds whenever
        // any slot is still free, even when random probes keep hitting filled ones near the end.
        for (int i = 0; i < spawnChart.Length; ++i) {
            if (spawnChart[i] == 0) {
                spawnChart[i] = spawn;
                return;
            }
        }
    }

	/// <summary>
	/// Waits two seconds, then plays the clip. The first time a clip is shown its controls are
	/// hidden; once its PlayerPrefs flag is set, later plays can be cancelled by input.
	/// </summary>
	private IEnumerator PlayEndingMovieAfterDelay(string movie) {
        yield return new WaitForSeconds(2);
		bool hasSeenMovie = PlayerPrefs.GetInt("movie." + movie, 0) == 1;
        Handheld.PlayFullScreenMovie(movie, Color.black, hasSeenMovie ? FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden);
		// The seen flag is written and saved to disk right after playback is requested.
		PlayerPrefs.SetInt("movie." + movie, 1);
		PlayerPrefs.Save();
	}

    /// <summary>
    /// Movies play only on iPhone and Android players. On other platforms, and when no clip was
    /// chosen, nothing happens.
    /// </summary>
    private void PlayEndingMovie(string movie) {
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
			return;
		}
		if (movie == null) {
			return;
		}
        StartCoroutine(PlayEndingMovieAfterDelay(movie));
    }

    /// <summary>
    /// Hands the ending to Game, drops scrolling instantly to speed 2 and hides the player. Update
    /// calls this once per round because it sets isGameCompleted first.
    /// </summary>
    private void EndGame(Game.Ending ending) {
		game.EndGame(ending);
        SetSpeedInstant(2f);
        this.player.Hide();
    }

    /// <summary>
    /// currentSpeed eases toward TargetSpeed every frame in UpdateBackgroundSpeed; SetSpeedInstant
    /// sets both to skip the easing.
    /// </summary>
    public float currentSpeed {get; protected set; }
    public float TargetSpeed { get; set; }
	/// <summary>
	/// Scales the per-frame mass drain in UpdatePlayerInGame. UpdateBackgroundSpeed rewrites it
	/// every in-game frame from rank and stage.
	/// </summary>
	public float Erosion { get; set; }

    public void SetSpeedInstant(float speed) {
        currentSpeed = TargetSpeed = speed;
    }

    /// <summary>
    /// Chooses stage, target speed and erosion from timeRemaining and rank, then moves currentSpeed
    /// toward the target. Lerp with Time.deltaTime closes that fraction of the gap each frame,
    /// about 1.7 percent at 60 frames per second, so speed changes smoothly instead of jumping.
    /// </summary>
    private void UpdateBackgroundSpeed() {
        // Outside play, the scroll settles back toward 4 while stage and erosion keep their last
        // values.
        if (Game.CurrentGame().State != Game.GameState.Ingame) {
            TargetSpeed = 4f;
            currentSpeed = Mathf.Lerp(currentSpeed, TargetSpeed, Time.deltaTime);
            return;
        }
        // In the looping ranks, a negative clock means a checkpoint pause: scrolling switches to
        // the checkpoint speed and erosion stops. currentStage is left unchanged, so UpdateSpawn
        // keeps walking the close chart.
        if (timeRemaining < 0 && (game.Rank == Game.GameRank.Infinite || game.Rank == Game.GameRank.SuddenDeath)) {
            TargetSpeed = Game_Config.BG_SPEED_CHECKPOINT;
			Erosion = 0;
        } else if (timeRemaining < CLOSE_TIME) {
            currentStage = SpaceStage.CloseSpace;
            switch (game.Rank) {
                case Game.GameRank.Easy:
                    TargetSpeed = Game_Config.BG_SPEED_EASY_CLOSE;
                    Erosion = Game_Config.BG_ERODE_EASY_CLOSE;
                    break;
                case Game.GameRank.Medium:
                    TargetSpeed = Game_Config.BG_SPEED_NORMAL_CLOSE;
                    Erosion = Game_Config.BG_ERODE_NORMAL_CLOSE;
                    break;
				case Game.GameRank.Masster:
					TargetSpeed = Game_Config.BG_SPEED_MASSTER_CLOSE;
					Erosion = Game_Config.BG_ERODE_MASSTER_CLOSE;
					break;
				case Game.GameRank.Gourmet:
					TargetSpeed = Game_Config.BG_SPEED_GOURMET_CLOSE;
					Erosion = 0;
					break;
                case Game.GameRank.Infinite:
                    // Speed starts growing only after checkpoint 10: at checkpointCount 13 it adds
                    // 3 times BG_SPEED_ENDLESS_ADD. Erosion grows from the first checkpoint and is
                    // clamped to 0 to 110 here, 0 to 90 in middle and 0 to 70 in deep.
                    TargetSpeed = Game_Config.BG_SPEED_ENDLESS_CLOSE + Game_Config.BG_SPEED_ENDLESS_ADD * Mathf.Max(checkpointCount - 10, 0);
                    Erosion = Mathf.Clamp(Game_Config.BG_ERODE_ENDLESS_CLOSE + Game_Config.BG_ERODE_ENDLESS_ADD * checkpointCount, 0, 110);
                    break;
                case Game.GameRank.SuddenDeath:
                    // SuddenDeath speed grows from checkpoint 0, while its erosion stays fixed per
                    // stage.
                    TargetSpeed = Game_Config.BG_SPEED_SD_CLOSE + Game_Config.BG_SPEED_SD_ADD * checkpointCount;
                    Erosion = Game_Config.BG_ERODE_SD_CLOSE;
                    break;

            }
        } else if (timeRemaining < 40) {
            currentStage = SpaceStage.MiddleSpace;
			switch (game.Rank) {
				case Game.GameRank.Easy:
					TargetSpeed = Game_Config.BG_SPEED_EASY_MIDDLE;
					Erosion = Game_Config.BG_ERODE_EASY_MIDDLE;
					break;
				case Game.GameRank.Medium:
					TargetSpeed = Game_Config.BG_SPEED_NORMAL_MIDDLE;
					Erosion = Game_Config.BG_ERODE_NORMAL_MIDDLE;
					break;
				case Game.GameRank.Masster:
					TargetSpeed = Game_Config.BG_SPEED_MASSTER_MIDDLE;
					Erosion = Game_Config.BG_ERODE_MASSTER_MIDDLE;
					break;
				case Game.GameRank.Gourmet:
					TargetSpeed = Game_Config.BG_SPEED_GOURMET_MIDDLE;
					Erosion = 0;
					break;
				case Game.GameRank.Infinite:
					TargetSpeed = Game_Config.BG_SPEED_ENDLESS_MIDDLE + Game_Config.BG_SPEED_ENDLESS_ADD * Mathf.Max(checkpointCount - 10, 0);
					Erosion = Mathf.Clamp(Game_Config.BG_ERODE_ENDLESS_MIDDLE + Game_Config.BG_ERODE_ENDLESS_ADD * checkpointCount, 0, 90);
					break;
				case Game.GameRank.SuddenDeath:
                    TargetSpeed = Game_Config.BG_SPEED_SD_MIDDLE + Game_Config.BG_SPEED_SD_ADD * checkpointCount;
                    Erosion = Game_Config.BG_ERODE_SD_MIDDLE;
					break;
			}
        } else {
            currentStage = SpaceStage.DeepSpace;
            switch (game.Rank) {
                case Game.GameRank.Easy:
                    TargetSpeed = Game_Config.BG_SPEED_EASY_DEEP;
                    Erosion = Game_Config.BG_ERODE_EASY_DEEP;
                    break;
                case Game.GameRank.Medium:
                    TargetSpeed = Game_Config.BG_SPEED_NORMAL_DEEP;
                    Erosion = Game_Config.BG_ERODE_NORMAL_DEEP;
                    break;
				case Game.GameRank.Masster:
					TargetSpeed = Game_Config.BG_SPEED_MASSTER_DEEP;
					Erosion = Game_Config.BG_ERODE_MASSTER_DEEP;
					break;
				case Game.GameRank.Gourmet:
					TargetSpeed = Game_Config.BG_SPEED_GOURMET_DEEP;
					Erosion = 0;
					break;
                case Game.GameRank.Infinite:
                    TargetSpeed = Game_Config.BG_SPEED_ENDLESS_DEEP + Game_Config.BG_SPEED_ENDLESS_ADD * Mathf.Max(checkpointCount - 10, 0);
                    Erosion = Mathf.Clamp(Game_Config.BG_ERODE_ENDLESS_DEEP + Game_Config.BG_ERODE_ENDLESS_ADD * checkpointCount, 0, 70);
                    break;
                case Game.GameRank.SuddenDeath:
                    TargetSpeed = Game_Config.BG_SPEED_SD_DEEP + Game_Config.BG_SPEED_SD_ADD * checkpointCount;
                    Erosion = Game_Config.BG_ERODE_SD_DEEP;
                    break;
            }
        }
     
        // Runs after every branch, so easing continues in all stages.
        currentSpeed = Mathf.Lerp(currentSpeed, TargetSpeed, Time.deltaTime);
    }

    /// <summary>
    /// Write-only. Remembers the latest collected type and clears _singleTopping on the first
    /// change between two non-None types; the flag stays off until Reset. Setting Anchovy twice
    /// keeps it true, and a later Mushroom sets it false.
    /// </summary>
    public AbstractCollidables.CollectibleType LastCollectible {
        set {
            if (_lastCollectible != AbstractCollidables.CollectibleType.None && _lastCollectible != value) {
                _singleTopping = false;
            }
            _lastCollectible = value;
            Debug.Log(_lastCollectible + " single:" + _singleTopping);
        }
    }
    
	/// <summary>
	/// UpdateBackgroundSpeed runs first, even outside play, so currentStage and Erosion are current
	/// before the clock, erosion and spawning use them this frame.
	/// </summary>
	void Update() {
        UpdateBackgroundSpeed();
        if (game.State != Game.GameState.Ingame) {
            return;
        }

        if (!isGameStarted) {
            return;
        }

        // Checkpoint handling runs before the clock step, so a checkpoint restart takes effect in
        // the same frame.
        if (game.Rank == Game.GameRank.Infinite) {
            UpdateEndless();
        } else if (game.Rank == Game.GameRank.SuddenDeath) {
            UpdateSuddenDeath();
        }
        
        if (introTimeRemaining > 0) {
            introTimeRemaining -= Time.deltaTime;
            if (introTimeRemaining <= 0) {
                player.CurrentMass = Player.BASE_MASS;
            }
        } else {
            // The clock and spawning start only once timeBeforeStartSpawning is below zero. A
            // value of exactly 0 still takes the else branch for one frame.
            if (timeBeforeStartSpawning < 0) {
                // The clock pauses while the player is not alive. While _extraTime remains, both
                // it and the clock drop at half rate: with _extraTime 6, the clock reads 54 after
                // 12 real seconds and then runs at full rate.
                if (player.isAlive) {
                    if (_extraTime > 0) {
                        _extraTime -= Time.deltaTime * 0.5f;
                        timeRemaining -= Time.deltaTime * 0.5f;
                    } else {
                        timeRemaining -= Time.deltaTime;
                    }
                }
                
                // Only the non-looping ranks end on the clock, 4 units after it reaches zero, and
                // isGameCompleted makes this block fire once. With _extraTime 6, the ending comes
                // after about 70 seconds of living time once the clock has started.
                if (game.Rank != Game.GameRank.Infinite && game.Rank != Game.GameRank.SuddenDeath && timeRemaining <= -4f && isGameCompleted == false) {
                    Game.Ending ending = Game.Ending.GameOver;
					string movie = null;
                    // Non-Gourmet endings depend only on final mass. Mass of at most 20000, at
                    // most 60000, at most 90000, and above 90000 selects the four endings in that
                    // order.
                    if (game.Rank != Game.GameRank.Gourmet) {
                        if (player.CurrentMass <= 20000) {
                            ending = Game.Ending.SingleCasualty;
							movie = "EndingManDestruction.mp4";
                        } else if (player.CurrentMass <= 60000) {
                            ending = Game.Ending.CityDestroyed;
							movie = "EndingCityDestruction.mp4";
                        } else if (player.CurrentMass <= 90000) {
                            ending = Game.Ending.ContinentalDestruction;
							movie = "EndingContinentalDestruction.mp4";
                        } else if (player.CurrentMass > 90000) {
                            ending = Game.Ending.EarthDestruction;
							movie = "EndingEarthDestruction.mp4";
                        }
                    } else {
                        // totalToppings is a float, so the ratio is a float percentage: 8 good and
                        // 2 bad give 80. The achievement report happens before the ending is
                        // chosen.
                        float totalToppings = GoodToppings + BadToppings;
                        float ratio = (GoodToppings / totalToppings) * 100;
                        Achievements.instance.GourmetEnded(ratio, _singleTopping);
                        // The minimum-toppings test comes first, so a round with too few toppings
                        // is sick whatever its ratio. Otherwise a ratio above GOURMET_GOOD_REQ is
                        // happy, above GOURMET_BAD_REQ is sick, and anything lower is dead.
                        if (totalToppings < Game_Config.GOURMET_MIN_TOPPINGS) {
                            ending = Game.Ending.GourmetSick;
							movie = "EndingGourmetToilet.mp4";
                        } else if (ratio > Game_Config.GOURMET_GOOD_REQ) {
                            ending = Game.Ending.GourmetHappy;
							movie = "EndingGourmetHappy.mp4";
                        } else if (ratio > Game_Config.GOURMET_BAD_REQ) {
                            ending = Game.Ending.GourmetSick;
							movie = "EndingGourmetToilet.mp4";
                        } else {
                            ending = Game.Ending.GourmetDead;
							movie = "EndingGourmetGrave.mp4";
                        }
                    }

                    // Set before EndGame so that later frames, where the clock is still below -4,
                    // skip this block.
                    isGameCompleted = true;
                    EndGame(ending);
					PlayEndingMovie(movie);
                }

                // Runs every frame once spawning has started, even while the player is not alive
                // and the clock is paused.
                UpdatePlayerInGame(Time.deltaTime);
                UpdateSpawn();
            } else {
                timeBeforeStartSpawning -= Time.deltaTime;
            }

            // Shake is computed every frame after the intro ends, even before spawning starts.
            UpdateShakePower();
            if (_shakeTime > 0) {
                // The integer Random.Range excludes the top value, so with power 9 each axis gets
                // an integer from 0 to 8 minus 4.5, giving -4.5 to 3.5. The offset moves
                // gameSprites, the parent of spawned objects, and snaps back to zero once
                // _shakeTime runs out.
                Vector3 newPosition = new Vector3(Random.Range(0, (int)_shakePower) - _shakePower / 2, Random.Range(0, (int)_shakePower) - _shakePower / 2, 0);
                gameSprites.transform.localPosition = Vector3.zero + newPosition;
                _shakeTime -= Time.deltaTime;
            } else {
                gameSprites.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Goes through the max-keeping setters, so it can only strengthen or lengthen the current
    /// shake; ShakeLevel(0, 0) changes nothing.
    /// </summary>
    public void ShakeLevel(float shakePower, float shakeTime) {
        ShakePower = shakePower;
        ShakeTime = shakeTime;
    }

    /// <summary>
    /// Drains the player's mass in steps spread over siphonTime. Each step adds pointsPerStep to
    /// the score, calls AddPoints with -2000, raises mass back to Player.BASE_MASS if it fell
    /// below, and shows a floating label. With 5 steps over 1 second, each step waits 0.2 seconds.
    /// </summary>
    private IEnumerator SiphonPoints(int numSteps, float siphonTime, int pointsPerStep) {
        float stepSize = siphonTime / numSteps;
        for (int i = 0; i < numSteps; ++i) {
            player.scoreValue.Score += pointsPerStep;
            player.AddPoints(-2000);
            if (player.CurrentMass < Player.BASE_MASS) {
                player.CurrentMass = Player.BASE_MASS;
            }

            // Each label is parented to this Level's own parent rather than to gameSprites, and
            // keeps the prefab's scale.
            GameObject label = Instantiate(pointsLabelPrefab) as GameObject;
            label.transform.parent = transform.parent;
            label.transform.localScale = pointsLabelPrefab.transform.localScale;
            label.GetComponent<PointsLabel>().SiphonFromPlayer(pointsPerStep);
            yield return new WaitForSeconds(stepSize);
        }
    }

    /// <summary>
    /// Assigned from outside; SiphonPoints instantiates it once per step.
    /// </summary>
    public GameObject pointsLabelPrefab;

    /// <summary>
    /// The endless checkpoint cycle works in two steps. Once the clock passes -ENDLESS_CHKPT_TIME, a
    /// delay starts, and while it runs this branch is not entered again, so the siphon starts only
    /// once per checkpoint. When the delay ends, the next round is set up and spawning resumes
    /// immediately.
    /// </summary>
    private void UpdateEndless() {
        // When the pause ends, mass returns to BASE_MASS, the checkpoint count grows, the clock
        // restarts at 60, music restarts, and new charts are built for the higher count. The spawn
        // indices are reset here because LoadSpawn leaves them alone.
        if (timeEndlessDelay > 0) {
            timeEndlessDelay -= Time.deltaTime;
            if (timeEndlessDelay <= 0) {
                if (player.CurrentMass != Player.BASE_MASS) {
                    player.CurrentMass = Player.BASE_MASS;
                }
                checkpointCount++;
                ResetTimeRemaining();
                // Using 0 instead of Reset's 2 lets the clock resume after a single frame.
                timeBeforeStartSpawning = 0;
                game.RestartMusic();
                LoadSpawn();
                closeSpawnIndex = 0;
                middleSpawnIndex = 0;
                deepSpawnIndex = 0;
            }
        } else {
            // A siphon runs only when mass is above BASE_MASS. numSteps is mass / 2000 rounded
            // down plus one, so numSteps times 2000 always exceeds the mass: 9000 gives 5 steps
            // over min(1.0, 3) = 1 second. The 3-second cap keeps the siphon inside the 4- or
            // 6-second pause that follows. Each step is worth ENDLESS_EXTRA_POINTS times the
            // checkpoint number counted from 1.
            if (timeRemaining < -ENDLESS_CHKPT_TIME) {
                if (player.CurrentMass > Player.BASE_MASS) {
                    int numSteps = (int)(player.CurrentMass / 2000) + 1;
                    float siphonTime = 0.2f;
                    float maxTime = 3f;
                    StartCoroutine(
                        SiphonPoints(numSteps, Mathf.Min(siphonTime * numSteps, maxTime), Game_Config.ENDLESS_EXTRA_POINTS * (checkpointCount + 1))
                    );
                }
                // The first pause lasts 4 seconds and later ones 6. The clock keeps falling
                // meanwhile, but this test is skipped while the delay is positive.
                timeEndlessDelay = checkpointCount == 0 ? 4 : 6;
            }
        }
    }

    /// <summary>
    /// Follows the same checkpoint cycle as UpdateEndless with longer pauses and no mass reset. A
    /// bonus of SD_EXTRA_POINTS times the checkpoint number counted from 1 is paid when the pause
    /// starts, and AddPoints(10000) plus the round reset happen when it ends.
    /// </summary>
    private void UpdateSuddenDeath() {
        if (timeEndlessDelay > 0) {
            timeEndlessDelay -= Time.deltaTime;
            if (timeEndlessDelay <= 0) {
                player.AddPoints(10000);
                checkpointCount++;
                ResetTimeRemaining();
                timeBeforeStartSpawning = 0;
                game.RestartMusic();
                LoadSpawn();
                closeSpawnIndex = 0;
                middleSpawnIndex = 0;
                deepSpawnIndex = 0;
            }
        } else { 
            if (timeRemaining < -ENDLESS_CHKPT_TIME) {
                // The first pause lasts 8 seconds and later ones 10.
                timeEndlessDelay = checkpointCount == 0 ? 8 : 10;
                int bonus = Game_Config.SD_EXTRA_POINTS * (checkpointCount + 1);
                player.scoreValue.Score += bonus;
            }
        }
    }

    /// <summary>
    /// Drains mass each frame while the clock is above -REAL_END_TIME. The stored remainder plus
    /// the elapsed milliseconds is multiplied by Erosion; that product divided by 100, halved and
    /// truncated is removed, and the product modulo 100 becomes the new remainder. At 20 ms with
    /// remainder 0 and Erosion 33: 20 × 33 = 660, 6.6 × 0.5 = 3.3, so 3 is removed and 60 is
    /// stored.
    /// </summary>
    private void UpdatePlayerInGame(float timeElapsed) {
        if (timeRemaining > -REAL_END_TIME) {
            int mass = (int)((player.CurrentRemainder + timeElapsed * 1000) * Erosion / 100 * 0.5f);
            int remainder = (int)((player.CurrentRemainder + timeElapsed * 1000) * Erosion % 100);
            player.AddPoints(-mass);
            player.CurrentRemainder = remainder;
        }
        if (Random.Range(0, 99) < Erosion && !player.isInvulnerable) {
        }
        if (Random.Range(0, 99) < 40 && player.isInvulnerable && player.timeForInvulnerability < 3.0f) {
        }
    }

    /// <summary>
    /// Walks the active stage's chart by time spent in that stage: entry i is due once i times the
    /// stage increment is below the elapsed stage time. With deepIncrement 2 and timeRemaining 55,
    /// 5 units have passed, so entries 0, 1 and 2 spawn, all in one frame if they came due
    /// together.
    /// </summary>
    private void UpdateSpawn() {
        bool isNoHazardOnScreen = true;
        // SuddenDeath only. A hazard is any collidable with negative pointsAmount and no
        // FloatingButton whose local y is below half the camera height. The check scans the whole
        // scene each frame and stops at the first hazard found.
        if (game.Rank == Game.GameRank.SuddenDeath) {
            AbstractCollidables[] collidables = FindObjectsOfType(typeof(AbstractCollidables)) as AbstractCollidables[];
            foreach (AbstractCollidables collidable in collidables) {
                if (collidable.pointsAmount < 0) {
                    if (collidable.transform.localPosition.y < cameraRect.height * 0.5f && collidable.GetComponent<FloatingButton>() == null) {
                        isNoHazardOnScreen = false;
                        break;
                    }
                }
            }
        }
        if (currentStage == SpaceStage.DeepSpace) {
            while (deepSpawnIndex * deepIncrement < 60 - timeRemaining) {
                // Indices keep advancing past the chart's end as time passes, so this length check
                // keeps them in range. In SuddenDeath, an entry that comes due while a hazard is
                // present is skipped, not postponed.
                if (deepSpawnIndex < deepSpawnChart.Length && deepSpawnChart[deepSpawnIndex] > 0) {
                    if (game.Rank != Game.GameRank.SuddenDeath || isNoHazardOnScreen) {
                        SpawnCollectible((AbstractCollidables.CollectibleType)deepSpawnChart[deepSpawnIndex], 0);
                    }
                }
                ++deepSpawnIndex;
            }
        } else if (currentStage == SpaceStage.MiddleSpace) {
            while (middleSpawnIndex * middleIncrement < 40 - timeRemaining) {
                if (middleSpawnIndex < middleSpawnChart.Length && middleSpawnChart[middleSpawnIndex] > 0) {
                    if (game.Rank != Game.GameRank.SuddenDeath || isNoHazardOnScreen) {
                        SpawnCollectible((AbstractCollidables.CollectibleType)middleSpawnChart[middleSpawnIndex], 0);
                    }
                }
                ++middleSpawnIndex;
            }
        } else if (currentStage == SpaceStage.CloseSpace) {
            while (closeSpawnIndex * closeIncrement < Level.CLOSE_TIME - timeRemaining) {
                if (closeSpawnIndex < closeSpawnChart.Length && closeSpawnChart[closeSpawnIndex] > 0) {
                    if (game.Rank != Game.GameRank.SuddenDeath || isNoHazardOnScreen) {
                        SpawnCollectible((AbstractCollidables.CollectibleType)closeSpawnChart[closeSpawnIndex], 0);
                    }
                }
                ++closeSpawnIndex;
            }
        }
    }

    /// <summary>
    /// Slot number equals collectible type id. Slots 0, 4, 7, 13, 16 and 19 stay null, so
    /// SpawnCollectible creates nothing for those ids. SpawnPattern reads slots 1, 2, 5, 6 and 12
    /// directly.
    /// </summary>
    private void LoadPrefabs() {
        _prefabs = new GameObject[COLLECTIBLE_TYPE_COUNT];
        _prefabs[0] = null;
        _prefabs[1] = Resources.Load("Asteroid") as GameObject;
        _prefabs[2] = Resources.Load("BlackHole") as GameObject;
        _prefabs[3] = Resources.Load("UFO") as GameObject;
        _prefabs[4] = null;
        _prefabs[5] = Resources.Load("Mine") as GameObject;
        _prefabs[6] = Resources.Load("Missile") as GameObject;
        _prefabs[7] = null;
        _prefabs[8] = Resources.Load("Satellite") as GameObject;
        _prefabs[9] = Resources.Load("Debris") as GameObject;
        _prefabs[10] = Resources.Load("WeirdAsteroid") as GameObject;
        _prefabs[11] = Resources.Load("SmallDebris") as GameObject;
        _prefabs[12] = Resources.Load("SmallMissile") as GameObject;
        _prefabs[13] = null;
        _prefabs[14] = Resources.Load("Anchovy") as GameObject;
        _prefabs[15] = Resources.Load("BellPepper") as GameObject;
        _prefabs[16] = null;
        _prefabs[17] = Resources.Load("Mushroom") as GameObject;
        _prefabs[18] = Resources.Load("Pepperoni") as GameObject;
        _prefabs[19] = null;
    }

    private void SpawnCollectible(AbstractCollidables.CollectibleType type, int variant) {
        // Random.Range(0, 3) gives 0, 1 or 2, so one Gourmet spawn in three is replaced by the
        // goal topping, with gourmetGoalNext preferred when it is set.
        if (game.Rank == Game.GameRank.Gourmet && Random.Range(0, 3) == 0) {
            if (gourmetGoalNext != AbstractCollidables.CollectibleType.None) {
                type = gourmetGoalNext;
            } else {
                type = gourmetGoal;
            }
        }

        // Easy only: records a tip prefab the first time each type spawns. ModeSelect never gets
        // one.
        if (!collectionTips.ContainsKey(type) && type != AbstractCollidables.CollectibleType.ModeSelect && game.Rank == Game.GameRank.Easy) {
            collectionTips.Add(type, Resources.Load("Tip") as GameObject);
        }

        // Pattern spawns a hazard layout and still falls through to the prefab lookup below, which
        // adds an object only if that type's slot holds a prefab.
        if (type == AbstractCollidables.CollectibleType.Pattern) {
            SpawnPattern();
        }
        GameObject prefab = _prefabs[(int)type];
        if (prefab) {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = gameSprites.transform;
            go.transform.localScale = prefab.transform.localScale;
            // SendMessage calls Spawn on every component of the new object; with the default
            // option, Unity logs an error if none has that method.
            go.SendMessage("Spawn");
        }
    }

    /// <summary>
    /// Sets shake by clock band in the non-looping ranks: power 5 from 10 down to just above 5, 9
    /// between 5 and 2, 13 between 2 and 0, and 17 below 0. Each band lasts 1 second and is
    /// refreshed every frame. At exactly 5, 2 or 0, and above 10, the call is ShakeLevel(0, 0),
    /// which the max-keeping setters ignore.
    /// </summary>
    private void UpdateShakePower() {
        if (game.State != Game.GameState.Ingame) {
            return;
        }
        if (game.Rank == Game.GameRank.Infinite || game.Rank == Game.GameRank.SuddenDeath) {
            return;
        }
        if (timeRemaining <= CLOSE_TIME && timeRemaining > 5f) {
            ShakeLevel(5f, 1f);
        } else if (timeRemaining < 5f && timeRemaining > 2f) {
            ShakeLevel(9f, 1f);
        } else if (timeRemaining < 2f && timeRemaining > 0f) {
            ShakeLevel(13f, 1f);
        } else if (timeRemaining < 0f) {
            ShakeLevel(17f, 1f);
        } else {
            ShakeLevel(0f, 0f);
        }
    }

	/// <summary>
	/// Places one of twelve fixed hazard layouts, chosen uniformly because the integer Random.Range
	/// excludes maxPatternIndex + 1. Positions are local to gameSprites and built from the camera
	/// rect: CameraTop is -height/2, so with height 800, CameraTop - 400 is -800. Most positions
	/// use z -3. Asteroids and small missiles get a velocity through InstantiatePrefab, while black
	/// holes and mines get none.
	/// </summary>
	public void SpawnPattern() {
        int maxPatternIndex = 11;
		int rand = Random.Range(0, maxPatternIndex + 1);
        float CameraTop = -cameraRect.height * 0.5f;
        float CameraLeft = -cameraRect.width * 0.5f;
        float CameraRight = cameraRect.width * 0.5f;

        // These vectors evaluate to about (0, 1), (0.71, 0.71) and (-0.71, 0.71).
        Vector2 vectorLeftToRight = new Vector2((float)System.Math.Cos(System.Math.PI / 2), (float)System.Math.Sin(System.Math.PI / 2));
        Vector2 vectorUpperRightDownLeft = new Vector2((float)System.Math.Cos(System.Math.PI / 4), (float)System.Math.Sin(System.Math.PI / 4));
        Vector2 vectorLowerRightUpperLeft = new Vector2((float)System.Math.Cos(3 * System.Math.PI / 4), (float)System.Math.Sin(3 * System.Math.PI / 4));
        
        // About (0.87, 0.5) and (-0.87, 0.5); pattern 10 uses them for its side volleys.
        Vector2 customSpeedVectorUpperToLeft = new Vector2((float)System.Math.Cos(System.Math.PI / 6), (float)System.Math.Sin(System.Math.PI / 6));
        Vector2 customSpeedVectorUpperToRight = new Vector2((float)System.Math.Cos(5 * System.Math.PI / 6), (float)System.Math.Sin(5 * System.Math.PI / 6));

        switch (rand) {
                 case 0:
                    // Two zigzag columns of 13 black holes each, plus 8 asteroids down the middle
                    // moving at currentSpeed / 8 but at least 2: at speed 4 that is 2, at 24 it is
                    // 3.
                    GameObject bhp = _prefabs[2]; //prefab black hole
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 300,  CameraTop - 150, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 400,  CameraTop - 250, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 500,  CameraTop - 350, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 600,  CameraTop - 450, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 500,  CameraTop - 550, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 400,  CameraTop - 650, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 300,  CameraTop - 750, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 200,  CameraTop - 850, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100,  CameraTop - 950, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft,        CameraTop - 1050, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100,  CameraTop - 1150, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 200,  CameraTop - 1250, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 300,  CameraTop - 1350, -3));

                    InstantiatePrefab(bhp, new Vector3(CameraRight - 300, CameraTop - 150, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 200, CameraTop - 250, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 350, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight,       CameraTop - 450, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 550, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 200, CameraTop - 650, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 300, CameraTop - 750, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 400, CameraTop - 850, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 500, CameraTop - 950, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 600, CameraTop - 1050, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 500, CameraTop - 1150, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 400, CameraTop - 1250, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 300, CameraTop - 1350, -3));

                    GameObject Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(-50, CameraTop, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 100, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(100, CameraTop - 250, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(200, CameraTop - 450, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 850, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(-200, CameraTop - 1050, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(-100, CameraTop - 1250, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 1350, -3), new Vector3(0, Mathf.Max(currentSpeed / 8, 2), 0));
                    break;
                 case 1:
                    // Two diagonal lines of five missiles each, running from the edges inward,
                    // plus a V of eight asteroids moving at speed 5.
                    GameObject Missile = _prefabs[6]; // prefab Missile
                    InstantiatePrefab(Missile, new Vector3(CameraLeft + 50, CameraTop - 400, -3) );
                    InstantiatePrefab(Missile, new Vector3(CameraLeft + 150, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft + 250, CameraTop - 800, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft + 350, CameraTop - 1000, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft + 450, CameraTop - 1200, -3));

                    InstantiatePrefab(Missile, new Vector3(CameraRight - 50, CameraTop - 400 , -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight - 150, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight - 250, CameraTop - 800, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight - 350, CameraTop - 1000, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight - 450, CameraTop - 1200, -3));

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(-600, CameraTop, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(600, CameraTop, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-150, CameraTop - 150, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-300, CameraTop - 100, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-450, CameraTop - 50, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(150, CameraTop - 150, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(300, CameraTop - 100, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(450, CameraTop - 50, -3), new Vector3(0, 5, 0));
                    break;
                case 2:
                    // A staggered grid of ten missiles in three rows, with seven asteroids between
                    // the rows. Positions scale with the camera width.
                    Missile = _prefabs[6];
                    InstantiatePrefab(Missile, new Vector3(CameraLeft * 0.5f, CameraTop - 400, -3) );
                    InstantiatePrefab(Missile, new Vector3(0, CameraTop - 400, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight * 0.5f, CameraTop - 400, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft * 0.75f, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft * 0.25f, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight * 0.25f, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight * 0.75f, CameraTop - 600, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraLeft * 0.5f, CameraTop - 800, -3));
                    InstantiatePrefab(Missile, new Vector3(0, CameraTop - 800, -3));
                    InstantiatePrefab(Missile, new Vector3(CameraRight * 0.5f, CameraTop - 800, -3));

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.75f, CameraTop - 450, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.25f, CameraTop - 450, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.25f, CameraTop - 450, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.75f, CameraTop - 850, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.25f, CameraTop - 850, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.25f, CameraTop - 850, -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.75f, CameraTop - 850, -3), new Vector3(0, 5, 0));
                break;

                case 3:
                    // Two mirrored chevrons of eight mines each plus one in the center, with
                    // asteroids in the gaps. Mathf.Max(1.5f, 2) is always 2. Asteroids placed with
                    // two-argument Vector3 positions sit at z 0 instead of -3.
                    GameObject Mine = _prefabs[5]; // prefab Mine
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 40, CameraTop - 25, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 180, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 320, CameraTop - 275, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 460, CameraTop - 400, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 460, CameraTop - 525, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 320, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 180, CameraTop - 775, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 40, CameraTop - 900, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraRight - 40, CameraTop - 25, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 180, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 320,  CameraTop - 275, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 460,  CameraTop - 400, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 460, CameraTop - 525, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 320, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 180, CameraTop - 775, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 40, CameraTop - 900, -3));

                    Asteroid = _prefabs[1];      
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 100, -3), new Vector3(0, Mathf.Max(1.5f, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 200, -3), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 1150, -3), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 1310, -3), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));

                    InstantiatePrefab(Asteroid, new Vector3( CameraLeft + 150, CameraTop - 500), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraLeft + 250, CameraTop - 500), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraLeft + 150, CameraTop - 700), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraLeft + 250, CameraTop - 700), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));

                    InstantiatePrefab(Asteroid, new Vector3( CameraRight - 150, CameraTop - 500), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraRight - 250, CameraTop - 500), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraRight - 150, CameraTop - 700), new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    InstantiatePrefab(Asteroid, new Vector3( CameraRight - 250, CameraTop - 700) , new Vector3(0, Mathf.Max(currentSpeed / 20, 2), 0));
                    break;
                case 4: 
                    // Seven small missiles on a half circle of radius 700 around the origin, at
                    // angles πi/8 for i from 1 to 7, each aimed at the center by the negated
                    // direction. For i = 4, the position is (0, -700) and the trajectory (0, 1).
                    GameObject SmallMissile=_prefabs[12];
                    for (int i = 1; i < 8; i++)
                    {
                        double a = Mathf.PI * i/8;
                        Vector3 b = new Vector3((float)System.Math.Cos(a), -(float)System.Math.Sin(a), 0);
                        Vector3 newLocation = new Vector3(b.x * 700, b.y * 700, -3);

                        InstantiatePrefab(SmallMissile, newLocation, -b);

                    }

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop , -3),new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-150, CameraTop , -3),new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-300, CameraTop , -3),new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-450, CameraTop , -3),new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(150, CameraTop ,-3), new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(300, CameraTop , -3) , new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(450, CameraTop , -3) ,new Vector3(0, 3, 0));
                    break;
                case 5:
                    Asteroid=_prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(-100, CameraTop, -3), new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop , -3), new Vector3(0, 3, 0));
                    InstantiatePrefab(Asteroid, new Vector3(100,CameraTop, -3), new Vector3(0, 3, 0));
                    break;
                case 6:
                    // Two rows of five small missiles at x = CameraLeft + CameraRight / 3 × (j +
                    // 1), which with width 1200 gives -400, -200, 0, 200 and 400. The first row
                    // flies along about (-0.5, 0.87) and the second along (0.5, 0.87), so they
                    // cross; two more missiles enter horizontally from the sides.
                    SmallMissile = _prefabs[12];
                    for (int j = 0; j <= 4; j++ )
                    {
                        double b = Mathf.PI / 3;
                        Vector3 c = new Vector3((float)System.Math.Cos(b), -(float)System.Math.Sin(b), 0);
                        Vector3 newLocation = new Vector3(CameraLeft + CameraRight / 3 * (j + 1), CameraTop - 100, -3);

                        InstantiatePrefab(SmallMissile, newLocation, -c);

                    }
                    for (int j = 0; j <= 4; j++)
                    {
                        double b = Mathf.PI * 2 / 3;
                        Vector3 c = new Vector3((float)System.Math.Cos(b), -(float)System.Math.Sin(b), 0);
                        Vector3 newLocation = new Vector3(CameraLeft + CameraRight / 3 * (j + 1), CameraTop - 100, -3);

                        InstantiatePrefab(SmallMissile, newLocation, -c);

                    }
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 100, 1, -3), Vector3.right);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 100, 1, -3), Vector3.left);

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop -  500 , -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-150, CameraTop -  600 , -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-300, CameraTop -  700 , -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(-450, CameraTop -  800 , -3), new Vector3(0, 5, 0));

                    InstantiatePrefab(Asteroid, new Vector3(150, CameraTop -  600 , -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(300, CameraTop -  700 , -3), new Vector3(0, 5, 0));
                    InstantiatePrefab(Asteroid, new Vector3(450, CameraTop -  800 , -3), new Vector3(0, 5, 0));

                    break;
                case 7:
                    // A row of seven mines, then rows along both edges leaving a middle gap, and
                    // five asteroids moving at currentSpeed / 20 but at least 2. The Vector3(x, y)
                    // velocities have z 0.
                    Mine = _prefabs[5];
                    InstantiatePrefab(Mine, new Vector3(300, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(200, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(100, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(-100, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(-200, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(-300, CameraTop - 100, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 50, CameraTop -350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 150, CameraTop -350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight -250, CameraTop -350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 50, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 150, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 250, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 350, CameraTop - 350, -3));

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft + 100, CameraTop - 600, -3), new Vector3(0, Mathf.Max(currentSpeed / 20 , 2)));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight - 100, CameraTop - 600, -3), new Vector3(0, Mathf.Max(currentSpeed / 20 , 2)));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft+300, CameraTop - 600, -3), new Vector3(0, Mathf.Max(currentSpeed / 20 , 2)));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight - 300, CameraTop -600, -3), new Vector3(0, Mathf.Max(currentSpeed / 20 , 2)));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight - 450, CameraTop -600, -3), new Vector3(0, Mathf.Max(currentSpeed / 20 , 2)));
                    break;
                case 8:
                    // Two short black-hole columns near the top and three longer ones lower down,
                    // with asteroid clusters between them. The Vector2 velocities convert to
                    // Vector3 with z 0.
                    bhp = _prefabs[2];
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 350, CameraTop - 100, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 350, CameraTop - 200, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 350, CameraTop - 300, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 350, CameraTop - 400, -3));

                    InstantiatePrefab(bhp, new Vector3(CameraRight - 350, CameraTop -100 , -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 350, CameraTop - 200, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 350, CameraTop - 300, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 350, CameraTop - 400 , -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 800, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 900, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 1000, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraRight - 100, CameraTop - 1100, -3));
                    InstantiatePrefab(bhp, new Vector3(0, CameraTop - 800, -3));
                    InstantiatePrefab(bhp, new Vector3(0, CameraTop - 900, -3));
                    InstantiatePrefab(bhp, new Vector3(0, CameraTop - 1000, -3));
                    InstantiatePrefab(bhp, new Vector3(0, CameraTop - 1100, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100, CameraTop - 800, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100, CameraTop - 900, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100, CameraTop - 1000, -3));
                    InstantiatePrefab(bhp, new Vector3(CameraLeft + 100, CameraTop - 1100, -3));

                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(50, CameraTop - 450, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-50, CameraTop - 450, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(50, CameraTop - 550, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-50, CameraTop - 550, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));

                    InstantiatePrefab(Asteroid, new Vector3(250, CameraTop - 1300, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(200, CameraTop - 1300, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(250, CameraTop - 1300 - 50, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(200, CameraTop - 1300 - 50, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-250, CameraTop - 1300, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-200, CameraTop - 1300, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-250, CameraTop - 1300 - 50, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    InstantiatePrefab(Asteroid, new Vector3(-200, CameraTop - 1300 - 50, -3), new Vector2(0, Mathf.Max(currentSpeed / 8, 2)));
                    break;

                case 9: 
                    // Six small missiles enter from each side edge moving diagonally along +y, the
                    // left set rightward and the right set leftward, with a column of asteroids
                    // moving at speed 5 in the middle.
                    SmallMissile = _prefabs[12];
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop + 150, -3), vectorUpperRightDownLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop + 50, -3), vectorUpperRightDownLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop - 50, -3), vectorUpperRightDownLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop - 150, -3), vectorUpperRightDownLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop - 250, -3), vectorUpperRightDownLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraLeft - 5, CameraTop - 350, -3), vectorUpperRightDownLeft);

                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop + 150, -3), vectorLowerRightUpperLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop + 50, -3), vectorLowerRightUpperLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop - 50, -3), vectorLowerRightUpperLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop - 150, -3), vectorLowerRightUpperLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop - 250, -3), vectorLowerRightUpperLeft);
                    InstantiatePrefab(SmallMissile, new Vector3(CameraRight + 5, CameraTop - 350, -3), vectorLowerRightUpperLeft);
                    
                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 50, -3), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 150, -3), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 250, -3), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 350, -3), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 450, -3), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3( 0, CameraTop - 550, -3), new Vector3(0,5));
                    break;
                case 10:
                    SmallMissile = _prefabs[12];
                    // Six missiles per side, 130 apart, from CameraTop down to CameraTop - 650,
                    // each starting 200 beyond its edge.
                    int par = 6;
                    float distance = 130f;
                    for( int loop = par-1; loop >= 0; --loop){
                        float dist = distance * loop;

                        InstantiatePrefab(SmallMissile, new Vector3(CameraLeft-200, CameraTop - dist), customSpeedVectorUpperToLeft);
                        InstantiatePrefab(SmallMissile, new Vector3(CameraRight+200, CameraTop - dist), customSpeedVectorUpperToRight);
                    }
                    
                    Asteroid = _prefabs[1];
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 50), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 150), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 250), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 350), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 450), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft*0.5f, CameraTop - 550), new Vector3(0,5));

                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 50), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 150), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 250), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 350), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 450), new Vector3(0,5));
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight*0.5f, CameraTop - 550), new Vector3(0,5));
                    break;
                case 11:
                    // Five columns of five mines in the upper area and four lower columns, with
                    // asteroid columns between them moving along +y through vectorLeftToRight.
                    Mine = _prefabs[5];
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 10, CameraTop - 50, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 10, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 10, CameraTop - 250, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 10, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 10, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraLeft*0.5f, CameraTop - 50, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft*0.5f, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft*0.5f, CameraTop - 250, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft*0.5f, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft*0.5f, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 50, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 250, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(0, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraRight*0.5f, CameraTop - 50, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight*0.5f, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight*0.5f, CameraTop - 250, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight*0.5f, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight*0.5f, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraRight - 10, CameraTop - 50, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 10, CameraTop - 150, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 10, CameraTop - 250, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 10, CameraTop - 350, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 10, CameraTop - 450, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 100, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 100, CameraTop - 750, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 100, CameraTop - 850, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 100, CameraTop - 950, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft + 100, CameraTop - 1050, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraRight - 100, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 100, CameraTop - 750, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 100, CameraTop - 850, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 100, CameraTop - 950, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight - 100, CameraTop - 1050, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraLeft * 0.35f, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft * 0.35f, CameraTop - 750, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft * 0.35f, CameraTop - 850, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft * 0.35f, CameraTop - 950, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraLeft * 0.35f, CameraTop - 1050, -3));

                    InstantiatePrefab(Mine, new Vector3(CameraRight * 0.35f, CameraTop - 650, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight * 0.35f, CameraTop - 750, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight * 0.35f, CameraTop - 850, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight * 0.35f, CameraTop - 950, -3));
                    InstantiatePrefab(Mine, new Vector3(CameraRight * 0.35f, CameraTop - 1050, -3));

                    Asteroid = _prefabs[1];

                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.35f, CameraTop - 50, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.35f, CameraTop - 150, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.35f, CameraTop - 250, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.35f, CameraTop - 350, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraLeft * 0.35f, CameraTop - 450, -3), vectorLeftToRight);

                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.35f, CameraTop - 50, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.35f, CameraTop - 150, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.35f, CameraTop - 250, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.35f, CameraTop - 350, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(CameraRight * 0.35f, CameraTop - 450, -3), vectorLeftToRight);

                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 650, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 750, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 850, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 950, -3), vectorLeftToRight);
                    InstantiatePrefab(Asteroid, new Vector3(0, CameraTop - 1050, -3), vectorLeftToRight);
                    break;
                default:
                    break;
		}
	}

    /// <summary>
    /// Parents the clone under gameSprites, so it moves with the screen shake, and keeps the
    /// prefab's scale. A zero location keeps the prefab's own position, so this method cannot place
    /// anything exactly at the origin with z 0. A nonzero velocity goes to an Asteroid's Velocity
    /// or a SmallMissile's SetTrajectory; any other object ignores it.
    /// </summary>
    private void InstantiatePrefab(GameObject prefab, Vector3 location, Vector3 velocity) {
        GameObject object_clone = Instantiate(prefab) as GameObject;
        object_clone.transform.parent = gameSprites.transform;
        object_clone.transform.localScale = prefab.transform.localScale;
        if (location != Vector3.zero) {
            object_clone.transform.localPosition = location;
        }
        if (velocity != Vector3.zero) {
            if (object_clone.GetComponent<Asteroid>() != null) {
                object_clone.GetComponent<Asteroid>().Velocity = velocity;
            } else if (object_clone.GetComponent<SmallMissile>() != null) {
                object_clone.GetComponent<SmallMissile>().SetTrajectory(velocity);
            }
        }
    }

    /// <summary>
    /// Places the clone the same way as the three-argument overload but sets no velocity; the
    /// layouts use it for black holes, mines and large missiles.
    /// </summary>
    private void InstantiatePrefab(GameObject prefab, Vector3 location) {
        GameObject object_clone = Instantiate(prefab) as GameObject;
        object_clone.transform.parent = gameSprites.transform;
        object_clone.transform.localScale = prefab.transform.localScale;
        if (location != Vector3.zero) {
            object_clone.transform.localPosition = location;
        }
    }
}
