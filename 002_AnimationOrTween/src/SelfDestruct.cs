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
		// Objects without audio are destroyed on their first frame, and objects with audio are
		// destroyed when playback ends, whatever their lifespan.
		if (audio == null || !audio.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
