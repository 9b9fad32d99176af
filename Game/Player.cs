/*
 * Drives the player's meteor: steering and dashing, mass as both size and life, invulnerability,
 * black-hole drain, collisions, tail visuals and death. While not paused, Update runs flashing,
 * input, tails and spin each frame. Once in game it also runs invulnerability, mass clamping by
 * rank, time-at-extreme tracking, black-hole points and the death check that ends the game.
 * DidBoost only sets a flag, which LateUpdate turns into a dash unless uiButtonPressed was set
 * that frame. Mass changes go through CurrentMass, which also pushes mass / 100 to the size
 * display.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This class contains all the functions character states depend on.
/// </summary>
public class Player : MonoBehaviour
{ 
	/// <summary>
	/// Top speed in units per 1/60 s, because UpdateInput moves by speed × 60 × deltaTime; a dash
	/// raises it fourfold to 36.
	/// </summary>
	private const float MAX_SPEED = 9.0f;
	private const float SLOW_DOWN_AMOUNT = 0.75f;
	private const float ACCELERATION = 0.5f;
	/// <summary>
	/// Mass cap outside Gourmet and Sudden Death. meteorScale maps this mass to
	/// Player_Config.MAX_SCALE, so BASE_MASS gives a fifth of it.
	/// </summary>
	private const float MAX_MASS = 100000.0f;
	public const float BASE_MASS = 20000.0f;

	private const float TIME_INVUL = 5.0f;
	private const int FLASH_RATE = 100;
	private const int GROW_TIME = 10;
	/// <summary>
	/// Half period of the red flash: the pulse counts from +0.1 down to -0.1 and is red while
	/// positive, so one red-and-white cycle lasts 0.2 s.
	/// </summary>
	private const float _pulseTime = 0.1f;

    public Level level;
    public Background background;
	private Rect cameraRect;

	public ScoreValue scoreValue;
	public SizeValue sizeValue;

	public AudioClip dashingSound;
	public AudioClip deathSound;

    //Tail
	private GameObject tailParent;
	private Transform tailSprite;
	private float tailHeightRatio;

	private GameObject frontTailParent;
	private Transform frontTailSprite;
	private float frontTailHeightRatio;

	public GameObject glowingMeteor;
	public Particles particles;

	public Vector2 speed = new Vector2(0, 0);
	public Vector2 currentDirection;
	public float rotation = 0.5f;

	private float dashTime;
	
	public bool IsPulling;
	public bool isAlive = true;
	
	public Vector2 dashingDirection;
	
	public float timeForInvulnerability;
	/// <summary>
	/// UpdateInvulnerability adds time while this is between 0 and 5 and clears IsPulling once it
	/// leaves that range.
	/// </summary>
	public float timeForPulling;
	
	public bool isHit;

	private float currentMass;
	public float CurrentRemainder;

	/// <summary>
	/// Counts the black-hole triggers currently overlapped, so the drain and flashing continue
	/// while holes overlap.
	/// </summary>
	private int _blackHoleCount;
	/// <summary>
	/// Points tallied during the current black-hole stay; shown as a label on exit and then zeroed.
	/// </summary>
	public int blackHolePoints;

	private GameObject _explosionPrefab;
	public GameObject pointsLabelPrefab;

	private Game _game;
	private InputManager _input;

	private float _flashTime;
	private float _flashPulse = _pulseTime;
	private bool _isFlashing;

	public bool uiButtonPressed = false;
	private bool _inputAllowed = true;

	/// <summary>
	/// Total time the player spends at maximum size is recorded here.
	/// </summary>
	private float _timeAtMaximum;

	/// <summary>
	/// Total time the player spend at minimum size is recorded here.
	/// </summary>
	private float _timeAtMinimum;
	
	private void Awake()
	{
		_game = Game.CurrentGame();
		_input = InputManager.Instance;
		
		_explosionPrefab = Resources.Load("Explosion") as GameObject;
        
	}

	/// <summary>
	/// Currents the player.
	/// </summary>
	/// <returns>The player.</returns>
	public static Player CurrentPlayer()
	{
		// Searches the scene on every call, so callers in this code store the result.
		return FindObjectOfType(typeof(Player)) as Player;
	}
	
	/// <summary>
	/// A variable that determines the active state of dasing.
	/// </summary>
	public bool isDashing
	{
		get { return dashTime > 0f; }
	}
	
	/// <summary>
	/// A variable that determines the activate state of being invulnerable.
	/// </summary>
	public bool isInvulnerable
	{
		get { return timeForInvulnerability > 0f; }
		set
		{
			if (value)
			{
				// Assigning true restarts the full 5 s timer even if already invulnerable;
				// assigning false ends it at once together with its glow, particles and audio.
				timeForInvulnerability = TIME_INVUL;
			}
			else
			{
				StopInvulnerability();
			}
		}
	}
	
	/// <summary>
	/// A variable that determinies the player current mass, also changes the value of the size values.
	/// </summary>
	public float CurrentMass
	{
		get { return currentMass; }
		set 
		{ 
			currentMass = value;
			// Integer division of the truncated mass: both 20000 and 20099 display as 200.
			sizeValue.Size = (int)(value) / 100;
		}
	}
	
	public Color color { get; protected set; }
	
	private bool shouldBoost;
	
	/// <summary>
	/// Gets the scale of the player sphere.
	/// </summary>
	/// <value>The size of the meteor.</value>
	public float meteorScale
	{
		// Linear in mass: 20000 gives 0.2 × MAX_SCALE and 100000 gives MAX_SCALE.
		get { return Player_Config.MAX_SCALE * CurrentMass / MAX_MASS; }
	}
	

	public void Start()
	{
		// The camera rect and both tails are looked up by scene name here, so those objects must
		// exist before Start.
		cameraRect = level.cameraRect;

		tailParent = GameObject.Find("FlameTail");
		tailSprite = tailParent.transform.Find("FlameTailSprite");
		tailHeightRatio = 1.8f;

		frontTailParent = GameObject.Find("FrontTail");
		frontTailSprite = frontTailParent.transform.Find("FrontTailSprite");
		frontTailHeightRatio = 2.1f;

		tailSprite.GetComponent<UISprite>().alpha = 0.5f;
	}
	
	/// <summary>
	/// Lock the input during the animations.
	/// </summary>
	/// <param name="duration">Duration.</param>
	private IEnumerator LockInput(float duration)
	{
		// Coroutine; Update skips UpdateInput until the wait ends.
		_inputAllowed = false;
		yield return new WaitForSeconds(duration);
		_inputAllowed = true;
	}
	
	/// <summary>
	/// Randoms the point on player.
	/// </summary>
	/// <returns>The point on player.</returns>
	public Vector3 RandomPointOnPlayer()
	{
		float angle = 2 * Mathf.PI * Random.Range(0f, 1f);
		// Two uniform values summed and folded at 1 give a radius density proportional to r, which
		// spreads points evenly over the disc's area; for example 0.7 + 0.6 = 1.3 folds to 0.7.
		float radiusT = Random.Range(0f, 1f) + Random.Range(0f, 1f);
		float radius = (radiusT > 1) ? 2 - radiusT : radiusT;
		Vector3 result = new Vector3(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle), 0f);
		
		// Scales the unit disc to half the x scale, a circle whose diameter is the player's width.
		result *= transform.localScale.x * 0.5f;
		
		return transform.localPosition + result;
	}
		
	/// <summary>
	/// Plays the formation animation.
	/// </summary>
	public void PlayFormation()
	{
		// Starts at scale 1 and grows to meteorScale over 2 s after a 1.2 s delay; input is locked
		// for 1.7 s, so steering returns partway through the growth.
		transform.localScale = Vector3.one;
		iTween.ScaleTo(gameObject, iTween.Hash(
			"time", 2f,
			"scale", new Vector3(meteorScale, meteorScale, 1.0f),
			"delay", 1.2f));
		
		StartCoroutine(LockInput(1.7f));
		particles.meteorForm.Play();
	}
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset(bool playFormation = true)
	{
		// Running tweens are removed first so that a formation or death shrink cannot overwrite
		// the reset scale.
		foreach (var component in GetComponents<iTween>())
		{
			Destroy(component);
		}
		
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;

		CurrentMass = BASE_MASS;
		sizeValue.Size = (int)(CurrentMass) / 100;

		isAlive = true;
		// Goes through the setter, which also stops the invincibility particles, audio and glow.
		isInvulnerable = false;
		
		if (playFormation)
		{
			PlayFormation();
		}
		else
		{
			transform.localScale = new Vector3(meteorScale, meteorScale, 1.0f);
		}
		
		speed.x = 0f;
		speed.y = 0f;
		currentDirection = Vector2.zero;

		glowingMeteor.transform.localPosition = new Vector3(-1500f, 0f, 0f);
		audio.Stop();

		_blackHoleCount = 0;
		blackHolePoints = 0;

		UpdateTailColor(true);
		scoreValue.Score = 0;

		_isFlashing = false;
		_flashTime = 0f;
		_flashPulse = _pulseTime;
	}

	/// <summary>
	/// Changes the material color for the player's tails based on the game rank.
	/// </summary>
	private void UpdateTailColor(bool instant = false)
	{
		// Later checks override earlier ones: the stage sets 0.9 or 0.7, Infinite and Sudden Death
		// force 0.5, and any state other than in game or paused hides the tail at 0.
		float alpha = 0.5f;

		if (level.currentStage == Level.SpaceStage.CloseSpace)
		{
			alpha = 0.9f;
		}
		if (level.currentStage == Level.SpaceStage.MiddleSpace)
		{
			alpha = 0.7f;
		}

		if (_game.Rank == Game.GameRank.Infinite
			|| _game.Rank == Game.GameRank.SuddenDeath)
		{
			alpha = 0.5f;
		}
		if (_game.State != Game.GameState.Ingame
			&& _game.State != Game.GameState.Paused)
		{
			alpha = 0.0f;
		}

		if (!instant)
		{
			// Eases by 2·deltaTime of the gap each frame, about 3.3% per frame at 60 fps.
			alpha = Mathf.Lerp(tailSprite.GetComponent<UISprite>().alpha, alpha, 2 * Time.deltaTime);
		}

		frontTailSprite.GetComponent<UISprite>().color = color;
		tailSprite.GetComponent<UISprite>().color = color;
		tailSprite.GetComponent<UISprite>().alpha = alpha;
		frontTailSprite.GetComponent<UISprite>().alpha = 0.64f;
	}
	
	/// <summary>
	/// Updates the tail based on the player's speed.
	/// </summary>
	private void UpdateAsteroidTails()
	{
		UpdateTailColor(false);

		// During the intro only the colour updates; size, position and rotation wait.
		if (level.introTimeRemaining > 0)
		{
			return;
		}

		float width = transform.localScale.x * 0.9f;
		float height = width * tailHeightRatio;

		tailSprite.localScale = new Vector3(width, height, 1.0f);
		
		tailParent.transform.localPosition = transform.localPosition;

		// The front tail shows in the last 9 s of a timed round; otherwise it is moved four camera
		// heights up, out of view.
		if (level.timeRemaining < 9 && _game.Rank != Game.GameRank.Infinite
			&& _game.Rank != Game.GameRank.SuddenDeath)
		{
			width = transform.localScale.x * 1.20f;
			height = width * frontTailHeightRatio;

			frontTailSprite.localPosition = new Vector3(frontTailSprite.localPosition.x, width * 0.5f, 0);
			frontTailSprite.localScale = new Vector3(width, height, 1.0f);

			frontTailParent.transform.localPosition = transform.localPosition;
		}
		else
		{
			frontTailSprite.localPosition = new Vector3(0, level.cameraRect.height * 4, 0);
		}
		
		// The +18 keeps the tail mostly upright and leaning only with sideways speed; for example
		// speed (9, 0) gives atan2(18, 9) − π/2 ≈ −0.46, which × −50 is about 23°.
		float angle = Mathf.Atan2(speed.y + 18, speed.x) - Mathf.PI / 2f;
		Quaternion from = tailParent.transform.localRotation;
		Quaternion to = Quaternion.Euler(new Vector3(0, 0, -angle * 50));
		// Both tails lerp from the back tail's current rotation, so they share one heading.
		tailParent.transform.localRotation = Quaternion.Lerp(from, to, Time.deltaTime * 10f);
		frontTailParent.transform.localRotation = Quaternion.Lerp(from, to, Time.deltaTime * 10f);
	}
	
	/// <summary>
	/// Hides the player by marking it dead and shrinking it.
	/// </summary>
	public void Hide()
	{
		if (!isAlive)
		{
			return;
		}
		
		// Scale 1 with isAlive false makes Update stop before the mass and death logic.
		isAlive = false;
		transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Flashes red temporarily while the player is in black hole or consumes asteroids.
	/// </summary>
	private void UpdateFlashing()
	{
		// Flashes while inside a hole, or during the 0.7 s set by FlashOnce or by leaving the last
		// hole; while invulnerable the colour stays white.
		if (_flashTime > 0 || _isFlashing)
		{
			_flashTime -= Time.deltaTime;
			_flashPulse -= Time.deltaTime;
			color = _flashPulse > 0 && !isInvulnerable ? Color.red : Color.white;
			if (_flashPulse < -(_pulseTime))
			{
				_flashPulse = _pulseTime;
			}
		}
		else
		{
			color = Color.white;
		}
	}
	
	private void FlashOnce()
	{
		_flashTime = 0.7f;
		_flashPulse = _pulseTime;
	}
	
	private void LateUpdate()
	{
		if (shouldBoost && !uiButtonPressed)
		{
			// Lighter meteors dash longer: at 20000 mass (150 + 80000 / 300) / 1000 / 4 ≈ 0.104 s,
			// and at 100000 it is 0.0375 s.
			dashTime = ((150.0f + (MAX_MASS - CurrentMass) / 300.0f) / 1000.0f) / 4;
			audio.PlayOneShot(dashingSound);
		}
		
		// Both flags are cleared every frame, so a request that is not taken in this frame is
		// dropped.
		shouldBoost = false;
		uiButtonPressed = false;
	}
	
	private void Update()
	{
		if (_game.State == Game.GameState.Paused)
		{
			if (audio.isPlaying)
			{
				audio.Pause();
			}
			return;
		}
		
		UpdateFlashing();
		
		if (isAlive && _inputAllowed)
		{
			UpdateInput();
		}

		UpdateAsteroidTails();

		float size = CurrentMass / BASE_MASS;
		// Scales with mass relative to BASE_MASS: 40000 mass gives factor 2, so a scale of 3 and
		// 100 particles per second.
		particles.meteorInvincible.transform.localScale = Vector3.one * size * 1.5f;
		particles.meteorInvincible.emissionRate = 50f * size;

		float rotationZ = rotation;
		if (_game.State == Game.GameState.Ingame)
		{
			// Spin grows as the round runs out: unchanged with 60 s or more left, 3.5× at 30 s and
			// 6× at 0 s.
			rotationZ += 5f * rotation * Mathf.Clamp01(1 - level.timeRemaining / 60.0f);
		}
		transform.localRotation = Quaternion.Euler(0, 0,
			transform.localRotation.eulerAngles.z + rotationZ * Time.deltaTime * Mathf.Rad2Deg);
		
		if (isDashing)
		{
			dashTime -= Time.deltaTime;
		}

		// Outside in game only visuals, input and spin run; mass, invulnerability and death stay
		// frozen.
		if (_game.State != Game.GameState.Ingame)
		{
			return;
		}
		if (!isAlive && transform.localScale == Vector3.one)
		{
			return;
		}
		
		UpdateInvulnerability();
		
		// Gourmet pins the mass; the other ranks clamp to their own ceilings and truncate to whole
		// units.
		if(level.game.Rank == Game.GameRank.Gourmet)
		{
			CurrentMass = Player_Config.BASE_GOURMET_MASS;
		}
		else if(level.game.Rank == Game.GameRank.SuddenDeath)
		{
			CurrentMass = (int) Mathf.Clamp(CurrentMass, 0, Player_Config.MAX_SD_MASS);
		}
		else
		{
			CurrentMass = (int) Mathf.Clamp(CurrentMass, 0, MAX_MASS);
		}
		
		// Each continuous stretch below 10000 mass (or above 90000 further down) accumulates time;
		// when it ends, the total is reported to Achievements and reset.
		if(isAlive && CurrentMass < 10000.0f && _game.Rank != Game.GameRank.SuddenDeath)
		{
			_timeAtMinimum += Time.deltaTime;
		}
		else
		{
			if (_timeAtMinimum > 0)
			{
				Achievements.instance.RegisterTimeAtMin(_timeAtMinimum);
			}
			
			_timeAtMinimum = 0.0f;
		}
		
		if(isAlive && CurrentMass > 90000.0f)
		{
			_timeAtMaximum += Time.deltaTime;
		}
		else
		{
			if (_timeAtMaximum > 0)
			{
				Achievements.instance.RegisterTimeAtMax(_timeAtMaximum);
			}
			
			_timeAtMaximum = 0.0f;
		}
		
		if (level.introTimeRemaining > 0)
		{
			return;
		}
		
		if (GetComponent<iTween>() == null && _game.State == Game.GameState.Ingame)
		{
			Destroy(GetComponent<iTween>());
		}
		
		if (GetComponent<iTween>() == null)
		{
			// With no tween running, the scale follows mass every frame.
			transform.localScale = new Vector3(meteorScale, meteorScale, 1.0f);
		}

		// Handle black holes.
		if (_blackHoleCount > 0 && !isInvulnerable)
		{
			// Rate × deltaTime × 4 is truncated each frame. Mass moves by ten times that amount,
			// the score by the amount itself except in Sudden Death, and nothing moves while
			// invulnerable.
			int pointsToAdd = (int) (Enemy_Config.POINTS_BlackHole * Time.deltaTime * 4);
			AddPoints(pointsToAdd * 10);
			
			if (_game.Rank != Game.GameRank.SuddenDeath)
			{
				scoreValue.Score += pointsToAdd;
			}
			
			blackHolePoints += pointsToAdd;
		}

		//when the player char gets smaller
		if ( CurrentMass <= Player_Config.MIN_MASS && isAlive)
		{
			// The shrink to scale 1 lets the early return above stop later frames. Clearing
			// isAlive first means EndGame is reached only once.
			iTween.ScaleTo(gameObject, Vector3.one, 1f);
			particles.meteorExplode.Play();
			
			audio.PlayOneShot(deathSound);
			isAlive = false;
			
			if (_game.Rank == Game.GameRank.SuddenDeath)
			{
				Achievements.instance.SuddenDeathEnded(level.checkpointCount + 1, _game.timePlayed);
			}
			if (_game.Rank == Game.GameRank.Infinite)
			{
				Achievements.instance.InfiniteEnded(level.checkpointCount + 1);
			}
			if(_blackHoleCount > 0)
			{
				Achievements.instance.RegisterBlackHoleDeath();
			}
			
			Game.CurrentGame().EndGame(Game.Ending.GameOver);
		}
	}

	//boosting is saved here for later.
	public void DidBoost()
	{
		// Rejected while a dash runs, while input is locked, or outside the intro and in-game
		// states.
		if (isDashing|| !_inputAllowed)
		{
			return;
		}
		if(_game.State != Game.GameState.Ingame
			&& _game.State != Game.GameState.Intro)
		{
			return;
		}
		shouldBoost = true;
	}
	
	/// <summary>
	/// Updates speed and location based on input.
	/// </summary>
	private void UpdateInput()
	{
		Vector2 direction = _input.InputDirection;

		float maxSpeed = MAX_SPEED;
		if (isDashing)
		{
			maxSpeed *= 4;
		}
		
		// Eases by 10·deltaTime of the gap, about a sixth per frame at 60 fps.
		speed = Vector2.Lerp(speed, maxSpeed * direction, 10f * Time.deltaTime);

		// With input shorter than 0.1 in game, the level's TargetSpeed is added to vertical speed.
		if (direction.sqrMagnitude < 0.01 && _game.State == Game.GameState.Ingame)
		{
			speed.y += level.TargetSpeed * Time.deltaTime;
		}

		transform.localPosition += new Vector3(speed.x, speed.y, 0) * 60 * Time.deltaTime;
		
		// Uses 0.3 of the scale as radius to keep the player inside the camera rect, zeroing speed
		// on any blocked axis; z is fixed at -1.
		float currentRadius = transform.localScale.x * 0.3f;
		float currentX = transform.localPosition.x;
		float currentY = transform.localPosition.y;

		if (currentX < - cameraRect.width * 0.5f + currentRadius)
		{
			currentX = - cameraRect.width * 0.5f + currentRadius;
			speed.x = 0;
		}
		if (currentX > cameraRect.width * 0.5f - currentRadius)
		{
			currentX = cameraRect.width * 0.5f - currentRadius;
			speed.x = 0;
		}
		if (currentY < - cameraRect.height * 0.5f + currentRadius)
		{
			currentY = - cameraRect.height * 0.5f + currentRadius;
			speed.y = 0;
		}
		if (currentY > cameraRect.height * 0.5f - currentRadius)
		{
			currentY = cameraRect.height * 0.5f - currentRadius;
			speed.y = 0;
		}
		
		transform.localPosition = new Vector3(currentX, currentY, -1);
	}
	
	private void StopInvulnerability()
	{
		timeForInvulnerability = 0;
		glowingMeteor.transform.localPosition = new Vector3(-1500f, 0f, 0f);
		
		particles.meteorInvincible.Stop();
		audio.Stop();
	}
	
	/// <summary>
	/// Updates the durations for invulnerability.
	/// </summary>
	private void UpdateInvulnerability()
	{
		// The glow copies the player at 1.15× scale while the timer runs; particles stop in the
		// last second, and the glow is parked off screen once the timer goes negative.
		if (timeForInvulnerability > 0)
		{
			glowingMeteor.transform.localPosition = transform.localPosition;
			glowingMeteor.transform.localScale = transform.localScale * 1.15f;
			glowingMeteor.transform.localRotation = transform.localRotation;
			if (!audio.isPlaying)
			{
				audio.Play();
			}

			timeForInvulnerability -= Time.deltaTime;
			
			if (timeForInvulnerability < 1)
			{
				particles.meteorInvincible.Stop();
			}
			
			if (timeForInvulnerability < 0)
			{
				glowingMeteor.transform.localPosition = new Vector3(-1500f, 0f, 0f); 
				if (audio.isPlaying)
				{
					audio.Stop();
				}
			}
		}
		
		if (IsPulling)
		{
			if (timeForPulling >= 0 && timeForPulling <= 5)
			{
				timeForPulling += Time.deltaTime;
			}
			else 
			{
				IsPulling = false;
			}
		}
	}
	
	/// <summary>
	/// Adds the points.
	/// </summary>
	/// <param name="points">Points.</param>
	public void AddPoints(int points)
	{
		// Invulnerability blocks only losses; gains always apply.
		bool shouldGrow = !isInvulnerable || points >= 0;
		if (shouldGrow)
		{
			if(level.game.Rank == Game.GameRank.Gourmet)
			{
				CurrentMass = Player_Config.BASE_GOURMET_MASS;
			}
			else if(level.game.Rank == Game.GameRank.SuddenDeath)
			{
				CurrentMass = (int) Mathf.Clamp(CurrentMass + points, 0, Player_Config.MAX_SD_MASS);
			}
			else
			{
				CurrentMass = (int) Mathf.Clamp(CurrentMass + points, 0, MAX_MASS);
				// The clamp lands any overshoot exactly on the cap, so every call that ends there
				// reports the achievement.
				if(CurrentMass == MAX_MASS)
				{
					Achievements.instance.ReachedMaximumSize();
				}
			}
		}
	}
	
	/// <summary>
	/// Callback for black hole entry.
	/// </summary>
	/// <param name="other">Other.</param>
	private void OnTriggerEnter(Collider other)
	{	
		if (other.name.Contains("BlackHole"))
		{
			_blackHoleCount++;
			
			// Start flashing red.
			_isFlashing = true;
			_flashPulse = _pulseTime;
		}
	}
	
	private void SpawnPointsLabel(Vector3 location, int points)
	{
		GameObject pointsLabel = Instantiate(pointsLabelPrefab) as GameObject;
		pointsLabel.transform.parent = transform.parent;
		pointsLabel.transform.localScale = pointsLabelPrefab.transform.localScale;
		pointsLabel.GetComponent<PointsLabel>().ShowAtLocation(location, points);
	}
	
	/// <summary>
	/// Callback for black hole exit.
	/// </summary>
	/// <param name="other">Other.</param>
	private void OnTriggerExit(Collider other)
	{
		if (other.name.Contains("BlackHole"))
		{
			_blackHoleCount--;
			// Inside another black hole the flashing and the tally go on.
			if (_blackHoleCount > 0)
				return;
			// A single label at the hole shows the total lost during the stay, except in Sudden
			// Death.
			if (blackHolePoints < 0 &&			// Lost points.
				_game.Rank != Game.GameRank.SuddenDeath)	//NOT sudden death mode.
			{
				SpawnPointsLabel(other.transform.localPosition, blackHolePoints);
			}
			
			// Stop flashing red.
			_isFlashing = false;
			_flashTime = 0.7f;
			blackHolePoints = 0;
		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if (!isAlive)
		{
			return;
		}
		
		// Only the first contact is used, and the other object must carry AbstractCollidables.
		ContactPoint contact = collision.contacts[0];
		GameObject collidable = contact.otherCollider.gameObject;
		AbstractCollidables abstractCollidable = collidable.GetComponent<AbstractCollidables>();
		
		abstractCollidable.HitPlayer(contact.point);
		int pointsToAdd = abstractCollidable.pointsAmount;
		AddPoints(pointsToAdd);
		
		bool shouldSpawnLabel = false;
		// In Sudden Death only gains get a label and score; elsewhere losses count too unless the
		// player is invulnerable.
		if (_game.Rank == Game.GameRank.SuddenDeath)
		{
			shouldSpawnLabel = pointsToAdd > 0;
		}
		else
		{
			shouldSpawnLabel = !isInvulnerable || pointsToAdd > 0;
		}
		
		if(shouldSpawnLabel)
		{
			// Score gets a tenth of the mass change: a 500-point pickup adds 50.
			scoreValue.Score += pointsToAdd / 10;
			
			SpawnPointsLabel(transform.parent.InverseTransformPoint(contact.point),
			                 pointsToAdd / 10);
		}
		
		if (!isInvulnerable && pointsToAdd < 0)
		{
			FlashOnce();
		}
		
		if (_game.Rank != Game.GameRank.Gourmet)
		{	
			ParticleSystem hitSystem = particles.meteorHit;
			// A loss of 10000 or more uses the big hit, any other loss or zero uses the small one,
			// and gains or any hit while invulnerable use the normal one.
			if (!isInvulnerable && pointsToAdd <= -10000)
			{
				hitSystem = particles.meteorBigHit;
			}
			else if(!isInvulnerable && pointsToAdd <= 0)
			{
				hitSystem = particles.meteorSmallHit;
			}
			
			Vector3 particleDirection = (contact.point - transform.position).normalized;
			hitSystem.transform.rotation = 
				Quaternion.FromToRotation(Vector3.forward, particleDirection);
			hitSystem.transform.position = contact.point;
			
			hitSystem.Play();
			
			// Spawn an explosion
			if (abstractCollidable.pointsAmount < 0)
			{
				// This depends on the object's own points, so the explosion appears even when
				// invulnerability blocked the loss.
				GameObject explosion = Instantiate(_explosionPrefab) as GameObject;
				explosion.transform.parent = transform.parent;
				explosion.transform.localScale = _explosionPrefab.transform.localScale;
				explosion.transform.localPosition = transform.parent.InverseTransformPoint(contact.point);
			}
		}

		// Goes through the setter, restarting the 5 s timer.
		if(collidable.name.Contains("UFO"))
		{
			isInvulnerable = true;
			particles.meteorInvincible.Play();
		}
	}
}
