/*
 * Defines the objects that rise past the meteor and what happens when it touches them. Spawn
 * places a new object with the subclass's RandomPosition and RandomTrajectory, and Start fills in
 * a trajectory for objects placed without Spawn. Each unpaused Update moves the object through the
 * overridable UpdatePosition, spins it and calls Cleanup once it is past the top edge. On contact
 * Player calls HitPlayer, which shakes the level, records the collection and then either destroys
 * the object or sticks it to the meteor for half a second. Subclasses set their tuning in Awake
 * after base.Awake, which fetches the shared Level, Game and Player.
 */
using UnityEngine;

/// <summary>
/// Base of everything the meteor can hit: it rises from below the screen, is hit once and cleans
/// itself up above the top edge.
/// </summary>
public abstract class AbstractCollidables : MonoBehaviour
{
    /// <summary>
    /// Each value is its prefab's slot in Level.LoadPrefabs; Pattern and ModeSelect have no prefab.
    /// </summary>
    public enum CollectibleType
    {
        None = 0,
        Asteroid = 1,
        BlackHole = 2,
        UFO = 3,
        Pattern = 4,
        Mine = 5,
        Missile = 6,
        ModeSelect = 7,
        Satellite = 8,
        Debris = 9,
        WeirdAsteroid = 10,
        MiniDebris = 11,
        SmallMissile = 12,
        /// <summary>
        /// Topping compares collectibleType with _level.gourmetGoal, so these topping members
        /// decide good or bad hits.
        /// </summary>
        Anchovy = 14,
        BellPepper = 15,
        Mushroom = 17,
        Pepperoni = 18
    }

    /// <summary>
    /// Set in each subclass's Awake, except Topping, whose prefab sets it; also the key for
    /// collection tips and achievements.
    /// </summary>
    public CollectibleType collectibleType;
    /// <summary>
    /// Filled from Enemy_Config in each subclass's Awake; Topping may replace it during HitPlayer.
    /// </summary>
    public int pointsAmount;

    /// <summary>
    /// Both are passed to Level.ShakeLevel on every hit.
    /// </summary>
    protected float shakePower;
    protected float shakeTime;
    // Degrees per second.
    protected float rotation;
    /// <summary>
    /// Read only by the base RandomTrajectory as upward velocity; Satellite, Ufo, Missile and
    /// SmallMissile move without it.
    /// </summary>
    protected float speed;
    /// <summary>
    /// Spawning and the top-edge check keep the object this far outside the screen, so it enters
    /// and leaves whole.
    /// </summary>
    protected float radius;
    protected bool harmful;
    protected bool destroyOnHit;
    /// <summary>
    /// Set once the start sound has played so it never repeats; Ufo sets it in Awake so the base
    /// sound never plays.
    /// </summary>
    protected bool soundPlayed;
    /// <summary>
    /// Missile turns this off, so a missile never shows a tip.
    /// </summary>
    protected bool _showCollectionTips = true;
    protected Rect localBounds;
    // Units per 60 fps frame.
    protected Vector3 _velocity;

    protected Level _level;
    protected Game _game;
    protected Player _player;
    /// <summary>
    /// True from a non-destroying hit until the stuck time runs out.
    /// </summary>
    protected bool _isStuck;

    Vector3 _stuckOffset;
    float _stuckTime;

    public virtual void Awake()
    {
        // Subclasses call base.Awake first, so these are set before their own code uses them.
        _level = Level.CurrentLevel();
        _game = Game.CurrentGame();
        _player = Player.CurrentPlayer();

        // Objects are sized by their scale, so the x scale is the diameter; subclasses that
        // rescale in Start compute it again.
        radius = transform.localScale.x * 0.5F;
    }

    public virtual void Start()
    {
        // A pattern places its objects without Spawn; those given no velocity still rise.
        if (_velocity == Vector3.zero)
        {
            _velocity = RandomTrajectory();
        }
    }

    /// <summary>
    /// Sent by Level right after Instantiate: places the object below the screen, sets its
    /// trajectory and shows the type's tip the first time it spawns on Easy.
    /// </summary>
    public void Spawn()
    {
        transform.localPosition = RandomPosition();
        _velocity = RandomTrajectory();

        // A missing key and an entry already cleared to null both skip the tip.
        if (_showCollectionTips && _level.collectionTips.ContainsKey(collectibleType) && _level.collectionTips[collectibleType] != null)
        {
            GameObject tipPrefab = _level.collectionTips[collectibleType];
            GameObject tip = Instantiate(tipPrefab) as GameObject;
            // Parented to the object so the tip rides along with it and is destroyed with it.
            tip.transform.parent = transform;
            // Scale and position are copied after parenting so the tip keeps the prefab's layout
            // relative to the object.
            tip.transform.localScale = tipPrefab.transform.localScale;
            tip.transform.localPosition = tipPrefab.transform.localPosition;
            // Cleared so each type's tip shows only once.
            _level.collectionTips[collectibleType] = null;
        }
    }

    protected virtual Vector3 RandomPosition()
    {
        // The camera rect is centred on the origin, so half its width and height are the edges.
        float levelWidth = _level.cameraRect.width * 0.5F;
        float levelHeight = _level.cameraRect.height * 0.5F;
        // x anywhere across the screen, y one radius below the bottom edge: height 800 and radius
        // 20 give y = -420.
        return new Vector3(Random.Range(-levelWidth, levelWidth), -levelHeight - radius, -3);
    }

    protected virtual Vector3 RandomTrajectory()
    {
        // Straight up at speed units per 60 fps frame; a speed of 3 gives 180 units per second.
        return new Vector3(0, speed, 0);
    }

    public virtual void Update()
    {
        // While paused nothing moves, no sound starts and the stuck timer freezes.
        if (_game.State == Game.GameState.Paused)
        {
            return;
        }

        float levelHeight = _level.cameraRect.height * 0.5F;
        // The sound plays once, the first frame the object is above the bottom edge.
        if (!soundPlayed && transform.localPosition.y > -levelHeight)
        {
            audio.Play();
            soundPlayed = true;
        }

        if (_isStuck)
        {
            // A stuck one rides along with the meteor until its time is up.
            transform.localPosition = _player.transform.localPosition + _stuckOffset;
            // Counts real frame time, so 0.5 s lasts about 30 frames at 60 fps.
            _stuckTime -= Time.deltaTime;
            if (_stuckTime <= 0)
            {
                Cleanup();
            }
            // Returns before movement, rotation and the top-edge check, so a stuck object only
            // leaves through this timer.
            return;
        }

        UpdatePosition();
        // Degrees per second times frame time, so the spin rate does not depend on frame rate.
        transform.Rotate(Vector3.forward, rotation * Time.deltaTime);

        // Removed once it has passed fully above the top edge.
        if (transform.localPosition.y > levelHeight + radius)
        {
            Cleanup();
        }
    }

    public virtual void UpdatePosition()
    {
        // The factor 60 makes velocity units per 60 fps frame; at 30 fps each frame moves twice as
        // far, keeping the speed per second equal.
        transform.localPosition += _velocity * 60 * Time.deltaTime;
    }

    /// <summary>
    /// Called by Player on contact, before it reads pointsAmount.
    /// </summary>
    public virtual void HitPlayer(Vector3 contactPoint)
    {
        _level.ShakeLevel(shakePower, shakeTime);
        // Recorded with the current rank whether or not the object is destroyed.
        Achievements.instance.TrackCollection(collectibleType, _game.Rank);

        if (destroyOnHit)
        {
            Cleanup();
        }
        else
        {
            // Absorbed: it stops colliding and keeps its offset to the meteor for half a second.
            _isStuck = true;
            // Disabled so the meteor cannot hit it again while it rides along.
            collider.enabled = false;
            // Taken at contact so the object keeps its place relative to the meteor.
            _stuckOffset = transform.localPosition - _player.transform.localPosition;
            _stuckTime = 0.5F;
        }
    }

    public virtual void Cleanup()
    {
        // Destroy takes effect at the end of the frame, so overrides can still use their fields
        // after this base call.
        Destroy(gameObject);
    }
}

/// <summary>
/// Small debris with one of ten sprites, pushed faster as the level speeds up.
/// </summary>
internal class MiniDebris : AbstractCollidables
{
    public MiniDebris()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.MiniDebris;
        shakePower = 7;
        shakeTime = 0.1f;
        pointsAmount = Enemy_Config.POINTS_MiniDebris;
        // Spins at 60 degrees per second in a random direction.
        rotation = Random.Range(0, 2) == 0 ? 60 : -60;
        speed = Enemy_Config.BASE_SPEED_MiniDebris;

        // The integer overload excludes the upper bound, so the frames are 1 to 10.
        int frame = Random.Range(1, 11);
        string sprite = string.Format("SmallDebris{0}", frame.ToString());

        GetComponent<UISprite>().spriteName = sprite;
    }

    public override void Start()
    {
        base.Start();
        transform.localScale = transform.localScale * Enemy_Config.SCALE_MiniDebris;
        // Recomputed because Awake took the radius from the unscaled prefab.
        radius = transform.localScale.x * 0.5F;
    }

    public override void UpdatePosition()
    {

        transform.localPosition += _velocity * 60 * Time.deltaTime;

        Vector3 normalizedVelocity = _velocity;
        normalizedVelocity.Normalize();

        // Adds level speed along the direction of travel: currentSpeed 30 adds 1 unit per 60 fps
        // frame, 60 units per second; normalizing keeps this push independent of the object's own
        // speed.
        transform.localPosition += normalizedVelocity * (_level.currentSpeed / 30F) * 60 * Time.deltaTime;
  
    }
}

/// <summary>
/// Missile that first shows a warning at the bottom edge, waits out the alert time in place, then
/// flies straight up.
/// </summary>
internal class Missile : AbstractCollidables
{
    /// <summary>
    /// Counts down the warning; the missile stays still until it goes negative.
    /// </summary>
    float alertTime;
    GameObject missileAlert;
    /// <summary>
    /// Units per second, because this UpdatePosition does not apply the factor 60.
    /// </summary>
    Vector3 missileSpeed;
    GameObject _alertPrefab;

    public Missile()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.Missile;
        shakePower = 35;
        shakeTime = 0.3f;
        harmful = true;
        destroyOnHit = true;
        pointsAmount = Enemy_Config.POINTS_Missile;

        alertTime = Enemy_Config.MISSILE_ALERT_TIME;
        missileSpeed = new Vector3(0, 600, 0);
        _showCollectionTips = false;

        _alertPrefab = Resources.Load("MissileAlert") as GameObject;
    }

    protected override Vector3 RandomPosition()
    {
        float levelWidth = _level.cameraRect.width * 0.5F;
        float levelHeight = _level.cameraRect.height * 0.5F;
        // One full y scale below the bottom edge rather than one radius.
        return new Vector3(Random.Range(-levelWidth, levelWidth), -levelHeight - transform.localScale.y, -3);
    }

    void ShowAlert()
    {
        missileAlert = Instantiate(_alertPrefab) as GameObject;
        // Parented to the missile's parent, not the missile, so the warning stays at the bottom
        // while the missile flies; Cleanup must destroy it separately.
        missileAlert.transform.parent = transform.parent;
        missileAlert.transform.localScale = _alertPrefab.transform.localScale;
        // Missile's x, and 0.6 of the alert's height above the bottom edge so the warning sits on
        // screen.
        missileAlert.transform.localPosition = new Vector3(transform.localPosition.x,
                                                           -_level.cameraRect.height * 0.5F + missileAlert.transform.localScale.y * 0.6F,
                                                           0);
    }

    public override void Update()
    {
        // base.Update moves the missile first, and its pause return does not stop this override,
        // hence the second check.
        base.Update();
        if (_game.State == Game.GameState.Paused)
        {
            return;
        }
        if (alertTime > 0)
        {
            // Created on the first unpaused frame, after Spawn has fixed the missile's x.
            if (missileAlert == null)
            {
                ShowAlert();
            }

            alertTime -= Time.deltaTime;
        } else if (alertTime < 0)
        {
            Destroy(missileAlert);
        }

        if (!soundPlayed && transform.localPosition.y > -_level.cameraRect.height * 0.5F) {
			GetComponent<AudioSource>().Play();
			soundPlayed = true;
		}
    }

    public override void Cleanup()
    {
        base.Cleanup();

        // Needed because the alert is not a child of the missile and would outlive it.
        if (missileAlert != null)
        {
            Destroy(missileAlert);
        }
    }

    public override void UpdatePosition()
    {
        // Frozen during the alert; with a 1 s alert it then rises at 600 units per second.
        if (alertTime < 0)
        {
            transform.localPosition += missileSpeed * Time.deltaTime;
        }
    }
}

/// <summary>
/// Satellite that rises with the level speed while weaving from side to side.
/// </summary>
internal class Satellite : AbstractCollidables
{
    /// <summary>
    /// Horizontal step per frame, swung by 10 per second toward the current direction and held
    /// within ±12.
    /// </summary>
    private float offset;
    private bool movingRight = true;

    public Satellite()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.Satellite;
        shakePower = 19;
        shakeTime = 0.2f;
        pointsAmount = Enemy_Config.POINTS_Satellite;

        radius = transform.localScale.x * 0.5F;
    }

    public override void Start()
    {
        base.Start();

        transform.localScale = transform.localScale * Enemy_Config.SCALE_Satellite;
        localBounds = new Rect(0, 0, transform.localScale.x, transform.localScale.y);
    }

    public override void Update()
    {
        base.Update();
		if (!soundPlayed && transform.localPosition.y > -_level.cameraRect.height * 0.5F) {
			GetComponent<AudioSource>().Play();
			soundPlayed = true;
		}
    }

    public override void UpdatePosition()
    {
        // Turns right once past the left edge and left once past the right edge, so it weaves across.
        movingRight = transform.localPosition.x < -_level.cameraRect.width / 2F || (movingRight && transform.localPosition.x < _level.cameraRect.width / 2F);

        // Going from -12 to 12 takes 2.4 seconds, so each turn is gradual.
        offset += Time.deltaTime * (movingRight ? 10 : -10);
        offset = Mathf.Clamp(offset, -12, 12);

        // offset is added per frame; the rise is currentSpeed / 16 per 60 fps frame but never
        // under 2, so currentSpeed 48 gives 180 units per second. The two-argument Vector3 sets z
        // to 0.
        transform.localPosition = new Vector3(transform.localPosition.x + offset,
                                              transform.localPosition.y + Mathf.Max(_level.currentSpeed / 16F, 2) * 60 * Time.deltaTime);
    }
}

/// <summary>
/// Small missile aimed at the meteor that speeds up along its line every frame.
/// </summary>
internal class SmallMissile : AbstractCollidables
{

    public SmallMissile()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.SmallMissile;
        shakePower = 25;
        shakeTime = 0.3f;
        speed = 60;
        destroyOnHit = true;
        pointsAmount = Enemy_Config.POINTS_SmallMissile;
    }

    public override void Start()
    {
        base.Start();
        transform.localScale = transform.localScale * Enemy_Config.SCALE_SmallMissile;
    }

    protected override Vector3 RandomTrajectory()
    {
        // Aims from its spawn point at where the meteor is at that moment.
        Vector3 directionVector = _player.transform.localPosition - transform.localPosition;
        directionVector.Normalize();

        // Atan2 gives the heading in degrees from the x axis; minus 90 turns the sprite's up axis
        // onto it, so heading right (1, 0) rotates by -90.
        float angle = Mathf.Atan2(directionVector.y, directionVector.x) * 180 / Mathf.PI - 90;
        transform.Rotate(Vector3.forward, angle);
        // Unit length, and UpdatePosition skips the factor 60, so it starts at 1 unit per second.
        return directionVector;
    }

    /// <summary>
    /// Lets a caller pick the direction; the velocity is then non-zero, so Start keeps it.
    /// </summary>
    public void SetTrajectory(Vector3 trajectory)
    {
        trajectory.Normalize();
        float angle = Mathf.Atan2(trajectory.y, trajectory.x) * 180 / Mathf.PI - 90;
        transform.Rotate(Vector3.forward, angle);
        _velocity = trajectory;
    }

    public override void Update()
    {
        base.Update();
        if (_game.State == Game.GameState.Paused)
        {
            return;
        }
		if (!soundPlayed && transform.localPosition.y > -_level.cameraRect.height * 0.5F)
		{
			audio.Play();

			soundPlayed = true;
		}

        Vector3 normalizedVelocity = new Vector3(_velocity.x, _velocity.y, 0);
        normalizedVelocity.Normalize();

        // Adds 6 units per second each frame along the current direction: after 60 frames it moves
        // about 361 units per second.
        _velocity += normalizedVelocity * 6F;
        // Removed once 0.3 of the screen width past a side edge, as it can leave sideways and
        // never reach the top.
        if (transform.localPosition.x > _level.cameraRect.width * 0.8F || transform.localPosition.x < -_level.cameraRect.width * 0.8F)
        {
            Cleanup();
        }
    }

    public override void UpdatePosition() {
        transform.localPosition += _velocity * Time.deltaTime;
    }
}

/// <summary>
/// UFO that rises with the level speed on a sine sway, with its own looping sound and a shared
/// trail.
/// </summary>
internal class Ufo : AbstractCollidables
{
    float movementSpeedFactor = 0.01F;
    /// <summary>
    /// Sway amplitude in units per second; negated for UFOs that start on the right half.
    /// </summary>
    float sinRadius = 500F;
    float offset;
    float angle;

    public AudioSource loopSound;
    public AudioSource crashSound;

    /// <summary>
    /// The single UFOTrail of the Particles object, moved and stopped by whichever UFO uses it.
    /// </summary>
    ParticleSystem _particles;

    public Ufo()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.UFO;
        shakePower = 13;
        shakeTime = 0.2f;
        pointsAmount = Enemy_Config.POINTS_UFO;
        // Marks the base sound as played so only loopSound and crashSound are heard.
        soundPlayed = true;
        // Random start phase from 0 to 720, before the 0.01 factor.
        angle = Random.Range(0F, 1F) * 2F * 360F;

        _particles = (FindObjectOfType(typeof(Particles)) as Particles).UFOTrail;
    }

    public override void Start()
    {
        base.Start();
        transform.localScale = transform.localScale * Enemy_Config.SCALE_UFO;
        radius = transform.localScale.x * 0.5F;
    }
    protected override Vector3 RandomPosition()
    {
        // Start x keeps 0.6 of sinRadius from each edge: width 1000 gives x within ±200.
        float levelWidth = (_level.cameraRect.width - sinRadius * 1.2F) * 0.5F;
        float levelHeight = _level.cameraRect.height * 0.5F;
        Vector3 randomizedPos = new Vector3(Random.Range(-levelWidth, levelWidth), -levelHeight - radius, -3);
        if(randomizedPos.x > 0)
        {
            // Mirrors the sway for UFOs that start on the right.
            sinRadius *= -1F;
        }
        return randomizedPos;
    }

    public override void HitPlayer(Vector3 contactPoint)
    {
        base.HitPlayer(contactPoint);
        crashSound.Play();
        // The crash replaces the loop, and the trail stops while the UFO rides stuck on the
        // meteor.
        loopSound.Stop();
        _particles.Stop();
    }

    public override void Cleanup()
    {
        base.Cleanup();
        _particles.Stop();
    }

    public override void Update()
    {
        if (_game.State == Game.GameState.Paused)
        {
            // Paused here because the base Update returns early and never touches the loop.
            if (loopSound.isPlaying)
            {
                loopSound.Pause();
            }
            return;
        }
        base.Update();

        // While stuck neither the loop nor the trail starts again.
        if(!_isStuck)
        { 
            if (!loopSound.isPlaying)
            {
				if (transform.localPosition.y > -_level.cameraRect.height * 0.5F)
                {
					loopSound.Play();
				}
            }
            Vector3 particlePos = transform.localPosition;
            float xBound = _level.cameraRect.width * 0.5F - 1;
            // Trail held 1 unit inside the side and top edges.
            particlePos.x = Mathf.Clamp(particlePos.x, - xBound, xBound);
            particlePos.y = Mathf.Min(particlePos.y, _level.cameraRect.height * 0.5F - 1);
            _particles.transform.localPosition = particlePos;
            if (!_particles.isPlaying)
            {
                _particles.Play();
            }
        }
    }

    public override void UpdatePosition()
    {
        // 270 per second times 0.01 in Sin is 2.7 radians per second, one full swing about every
        // 2.3 seconds.
        angle += 270F * Time.deltaTime;
        // Per-frame x step; sinRadius 500 gives a peak of 500 units per second.
        offset = Mathf.Sin(angle * movementSpeedFactor) * sinRadius * Time.deltaTime;
        // Rises at currentSpeed / 16 per 60 fps frame with no minimum, unlike Satellite.
        transform.localPosition += new Vector3(offset, (_level.currentSpeed / 16F) * 60F * Time.deltaTime, 0);
    }
}

/// <summary>
/// Asteroid that enters from just past a side edge below the screen and crosses diagonally while
/// spinning fast.
/// </summary>
internal class WeirdAsteroid : AbstractCollidables {

    /// <summary>
    /// 0 starts at the left edge, 1 at the right.
    /// </summary>
    private int directionType;
    public WeirdAsteroid()
    {

    }


    public override void Awake()
    {
        base.Awake();
        pointsAmount = Enemy_Config.POINTS_WeirdAsteroid;
        collectibleType = AbstractCollidables.CollectibleType.WeirdAsteroid;
        shakePower = 9;
        speed = Enemy_Config.BASE_SPEED_WeirdAsteroid;
        shakeTime = 0.1f;
        radius = transform.localScale.x * 0.5F;
        // The integer range gives 5 to 9, times 180/π, about 286 to 516 degrees per second, with a
        // random sign.
        rotation = Random.Range(5, 10) * (180 / Mathf.PI) * (Random.Range(0, 2) == 0 ? 1 : -1);
        directionType = Random.Range(0, 2);
    }

    protected override Vector3 RandomPosition()
    {
        float levelWidth = _level.cameraRect.width * 0.5F;
        // Within 10 units outside the left edge.
        float randomizedPos = Random.Range(-levelWidth - 10, -levelWidth);
        if (directionType == 1)
        {
            randomizedPos = Random.Range(levelWidth, levelWidth + 10);
        }

        return new Vector3(randomizedPos, -_level.cameraRect.height * 0.5F - radius, -3);
    }

    protected override Vector3 RandomTrajectory()
    {
        float levelWidth = _level.cameraRect.width * 0.5F;
        // The target x is 0.75 to 1.5 screen widths out on the starting side.
        float lowerBound = levelWidth * 1.5F * (directionType == 0 ? -1 : 1);
        float upperBound = levelWidth * 3F * (directionType == 0 ? -1 : 1);
        int randomizedTrajectory = (int)Random.Range(lowerBound, upperBound);
        // y is negative, so dividing by it flips the sign and sends the asteroid across the
        // screen: width 600, x -305, y -425 and target -600 give (-295)/(-141.7), about 2.1 units
        // per 60 fps frame to the right.
        return new Vector3((randomizedTrajectory - transform.localPosition.x) / (transform.localPosition.y / 3), speed, 0);
    }

    public override void UpdatePosition()
    {
        transform.localPosition += _velocity * 60 * Time.deltaTime;

        Vector3 normalizedVelocity = _velocity;
        normalizedVelocity.Normalize();

        // Same level-speed push as MiniDebris.
        transform.localPosition += normalizedVelocity * (_level.currentSpeed / 30F) * 60 * Time.deltaTime;
    }
}

/// <summary>
/// Asteroid that rises at a steady speed, adding 2000 points on hit.
/// </summary>
internal class Asteroid : AbstractCollidables
{
    public Asteroid()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.Asteroid;
        shakePower = 8;
        shakeTime = 0.1f;
        pointsAmount = Enemy_Config.POINTS_Asteroid;
        speed = Enemy_Config.BASE_SPEED_Asteroid;
    }

    /// <summary>
    /// Lets a pattern set the velocity directly, in units per 60 fps frame.
    /// </summary>
    public Vector3 Velocity
    {
        get { return _velocity; }
        set { _velocity = value; }
    }
}

/// <summary>
/// Debris drawn at 0.4 of its prefab's scale, adding 2000 points on hit.
/// </summary>
internal class Debris : AbstractCollidables
{
    public Debris()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.Debris;
        shakePower = 8;
        shakeTime = 0.1f;
        pointsAmount = Enemy_Config.POINTS_Debris;
        speed = Enemy_Config.BASE_SPEED_Debris;
    }

    public override void Start()
    {
        base.Start();
        transform.localScale = transform.localScale * Enemy_Config.SCALE_DEBRIS;
        // Recomputed because Awake took the radius from the unscaled prefab.
        radius = transform.localScale.x * 0.5F;
    }
}

/// <summary>
/// Harmful mine, destroyed on hit and costing 10000 points.
/// </summary>
internal class Mine : AbstractCollidables
{
    public Mine()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.Mine;
        shakePower = 28;
        shakeTime = 0.3f;
        harmful = true;
        destroyOnHit = true;
        pointsAmount = Enemy_Config.POINTS_Mine;
        speed = 3;
    }
}

/// <summary>
/// Black hole with a trigger collider: Player drains mass while inside it, and the hole pulls
/// SuckedIn pieces off the meteor.
/// </summary>
public class BlackHole : AbstractCollidables
{
    /// <summary>
    /// Set by the trigger callbacks as a Player collider enters and leaves.
    /// </summary>
    bool playerInside;
    /// <summary>
    /// Starts at 0, so the first piece appears on the first frame the meteor is inside.
    /// </summary>
    float suckTime;
    GameObject _suckedInPrefab;

    public BlackHole()
    {
    }

    public override void Awake()
    {
        base.Awake();
        collectibleType = AbstractCollidables.CollectibleType.BlackHole;
        pointsAmount = Enemy_Config.POINTS_BlackHole;
        speed = 3;

        _suckedInPrefab = Resources.Load("SuckedIn") as GameObject;
    }

    public override void Update()
    {
        base.Update();
        if (_game.State == Game.GameState.Paused)
        {
            return;
        }

        // While the meteor is invulnerable no pieces spawn and the countdown pauses.
        if (playerInside && !_player.isInvulnerable)
        {
            suckTime -= Time.deltaTime;
            if (suckTime <= 0)
            {
                // One piece every 0.1 s while the meteor is inside.
                suckTime = 0.1F;
                GameObject piece = Instantiate(_suckedInPrefab) as GameObject;
                // A sibling of the hole, so it is not moved by it; SuckedIn gets the hole through
                // the field set below.
                piece.transform.parent = transform.parent;
                piece.transform.localScale = _suckedInPrefab.transform.localScale;
                piece.GetComponent<SuckedIn>().blackHole = this;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only colliders with a Player component count; other objects passing through are ignored.
        if (other.GetComponent<Player>() != null)
        {
            playerInside = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Player>() != null)
        {
            playerInside = false;
        }
    }
}

/// <summary>
/// Gourmet topping; its type is set on the prefab. The level's wanted topping counts as good
/// (+3000), any other as bad (-5000).
/// </summary>
internal class Topping : AbstractCollidables
{
    public Topping()
    {
    }

    public override void Awake()
    {
        base.Awake();
        shakePower = 5;
        shakeTime = 0.1f;
        // Starts with the good value; HitPlayer swaps in the bad one when needed.
        pointsAmount = Enemy_Config.POINTS_GOURMETGOOD;
        speed = 3;
    }

    public override void HitPlayer(Vector3 contactPoint)
    {
        // Decided before the base call, as Player reads pointsAmount right after HitPlayer.
        if (collectibleType == _level.gourmetGoal)
        {
            // collectibleType comes from the prefab and is compared with the level's goal.
            _level.GoodToppings++;
        }
        else
        {
            pointsAmount = Enemy_Config.POINTS_GOURMETBAD;
            _level.BadToppings++;
        }
        // Recorded for good and bad hits alike; destroyOnHit stays false, so the topping then
        // sticks to the meteor.
        _level.LastCollectible = collectibleType;
        base.HitPlayer(contactPoint);
    }
}
