using UnityEngine;

/// <summary>
/// Kills itself after a set time.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class SelfDestruct : MonoBehaviour
{
	public float lifespan;
	
	UISprite _sprite;
	
	private void Awake()
	{
		_sprite = GetComponent<UISprite>();
	}
	
	private void Update()
	{
		lifespan -= Time.deltaTime;
		if (lifespan < 0)
		{
			_sprite.alpha = 0;
		}
		// Once the lifespan is over, objects with audio are destroyed when playback ends.
		if (lifespan < 0 && (audio == null || !audio.isPlaying))
		{
			Destroy(gameObject);
		}
	}
}
