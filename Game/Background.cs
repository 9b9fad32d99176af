/*
 * Scrolls a tiled background upward at the level's speed and spawns constellations whose types set
 * the level's Gourmet goals. Awake caches the level, the tiled sprite and four constellation
 * prefabs; Start records the starting position and hides the sprite so Update can fade it in. Each
 * spawned constellation reports events to OnConstellationEvent, which sets the level's current and
 * next goal and, when one passes, spawns the next one below the view, so one AddConstellation call
 * starts a chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Background : MonoBehaviour 
{
	public float tileSize;
	public float speedScale = 1;

	private Vector3 startPosition;
	private float _scaleFactor = 1;
	
	private Level _level;
	private List<AbstractCollidables.CollectibleType> possibleCollectibles;
    private GameObject _prefabAnchovy;
    private GameObject _prefabBellPepper;
    private GameObject _prefabMushroom;
    private GameObject _prefabPepperoni;

    private UITiledSprite _sprite;
	private float _desiredAlpha = 1;

    private void LoadPrefabs()
    {
        _prefabAnchovy = Resources.Load("FishConstellation") as GameObject;
        _prefabMushroom = Resources.Load("MushroomConstellation") as GameObject;
        _prefabPepperoni = Resources.Load("PepperoniConstellation") as GameObject;
        _prefabBellPepper = Resources.Load("BellpepperConstellation") as GameObject;
    }

	void Awake()
	{
        _level = Level.CurrentLevel();
        _sprite = GetComponent<UITiledSprite>();

        LoadPrefabs();
	}
	
	void Start ()
	{
        possibleCollectibles = new List<AbstractCollidables.CollectibleType>();
        // Builds the spawnable types from enum values 14, 15, 17 and 18; AddConstellation picks
        // among them, and any type without its own case uses the mushroom prefab.
        for (int i = 14; i < 19; i++)
        {
            if (i == 16)
                continue;

            possibleCollectibles.Add((AbstractCollidables.CollectibleType)i);
        }

		startPosition = transform.localPosition;
		
		// Converts the level's speed into the parent's local units: a parent scaled to 0.5 doubles
		// the local step.
		_scaleFactor = 1 / transform.parent.localScale.x;

		_desiredAlpha = _sprite.alpha;
		// The inspector alpha becomes the fade target, and the sprite starts invisible.
		_sprite.alpha = 0;
	}

	void Update () 
	{
		// This runs before the pause check, so the fade continues while paused, closing half the
		// remaining gap per second, roughly.
		if (_sprite.alpha < _desiredAlpha)
			_sprite.alpha = Mathf.Lerp(_sprite.alpha, _desiredAlpha, Time.deltaTime / 2);

		if (Game.CurrentGame().State == Game.GameState.Paused) 
			return;

        // Scaled by 60 × deltaTime, so at 60 frames per second each frame moves exactly
        // currentSpeed × speedScale × _scaleFactor.
        transform.localPosition += new Vector3(0, _level.currentSpeed * speedScale * _scaleFactor, 0) * 60 * Time.deltaTime;

        // Subtracting one tile width keeps the offset within a tile, so the repeating texture
        // looks continuous instead of running off.
        if (transform.localPosition.y > startPosition.y + tileSize)
        {
            transform.localPosition -= new Vector3(0, tileSize, 0);
        }
	}

	void OnConstellationEvent(BackgroundConstellation constellation, BackgroundConstellation.ConstellationEvent constellationEvent)
	{
        // Ready names the upcoming goal, Introduced makes it current, and Passing spawns the next
        // constellation.
        if (constellationEvent == BackgroundConstellation.ConstellationEvent.Ready)
            _level.gourmetGoalNext = constellation.Type;

		if (constellationEvent == BackgroundConstellation.ConstellationEvent.Introduced)
			_level.gourmetGoal = constellation.Type;
		 
		if (constellationEvent == BackgroundConstellation.ConstellationEvent.Passing)
		{
			// The new one appears 0.6 view heights below centre plus a random extra gap, outside
			// the visible area before it scrolls in.
			AddConstellation(-_level.cameraRect.height * 0.6f - Random.value * Game_Config.GOURMET_SPACE_VARIATION);
		}
	}

	public void AddConstellation(float y)
	{
		AbstractCollidables.CollectibleType type = possibleCollectibles[Random.Range(0, possibleCollectibles.Count)];

		GameObject constellationObj = null;

		// Keeps 300 units from each edge: with a view width of 1000, x stays within -200 to 200.
		float x = Mathf.Clamp(Random.Range(-1f, 1f) * _level.cameraRect.width * 0.5f, 
		                      -_level.cameraRect.width * 0.5f + 300, 
		                      _level.cameraRect.width * 0.5f - 300);

		GameObject desired = null;
		switch (type)
		{
		case AbstractCollidables.CollectibleType.BellPepper: desired = _prefabBellPepper; break;
		case AbstractCollidables.CollectibleType.Anchovy: desired = _prefabAnchovy; break;
        case AbstractCollidables.CollectibleType.Pepperoni: desired = _prefabPepperoni; break;
		default: desired =_prefabMushroom; break;
		}

		constellationObj = Instantiate(desired) as GameObject;
		// Parented to the background's grandparent, so it is not moved back by the tile wrap in
		// Update.
		constellationObj.transform.parent = transform.parent.parent;
		// Assigning parent keeps world scale, which alters localScale, so the prefab's local scale
		// is set again.
		constellationObj.transform.localScale = desired.transform.localScale;
		constellationObj.transform.localPosition = new Vector3(x, y, 0);
		// Subscribing here is what feeds the Passing event back into a new AddConstellation call.
		constellationObj.GetComponent<BackgroundConstellation>().AddOnEventDelegate(OnConstellationEvent);
	}
}
