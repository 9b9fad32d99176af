/*
 * Animates a sprite from a random point on the player into its black hole. Each Update moves it a
 * fraction of the remaining gap, shrinks it inside the hole's outer radius, and destroys it at the
 * inner radius or once the hole is gone.
 */
using UnityEngine;

/// <summary>
/// This class is for when the asteroids are absorbed into the black holes in terms of displaying them into the screen.
/// </summary>
public class SuckedIn : MonoBehaviour
{
	public BlackHole blackHole;
	
	private Player _player;
	private Vector3 _initialScale;
	private float _targetRadiusSq;
	private float _radiusSq;
	
	private void Awake()
	{
		_player = Player.CurrentPlayer();
		
		GetComponent<UISprite>().depth = 4;
	}

	private void Start()
	{
		transform.localPosition = _player.RandomPointOnPlayer();
		transform.localRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		_initialScale = transform.localScale;
		_targetRadiusSq = Mathf.Pow(blackHole.transform.localScale.x * 0.15f, 2);
		_radiusSq = Mathf.Pow(blackHole.transform.localScale.x * 0.5f, 2);
	}
	
	private void Update()
	{
		if (blackHole == null)
		{
			Destroy(gameObject);
			return;
		}
		
		Vector3 direction = blackHole.transform.localPosition - transform.localPosition;
		float distance = direction.sqrMagnitude;
		
		if (distance < _targetRadiusSq)
		{
			Destroy(gameObject);
			return;
		}
		
		if (distance < _radiusSq)
		{
			// Scale falls from 1 at half the hole's width to 0 at 0.15 of it, measured on squared
			// distances.
			float alpha = (distance - _targetRadiusSq) / (_radiusSq - _targetRadiusSq);
			transform.localScale = _initialScale * alpha;
		}
		else
		{
			transform.localScale = _initialScale;
		}
		
		// Below the hole it closes 20% of the gap per frame; otherwise it closes 10%.
		if (transform.localPosition.y < blackHole.transform.localPosition.y)
		{
			transform.localPosition += direction * 0.2f;
		}
		else
		{
			transform.localPosition += direction * 0.1f;
		}
	}
}
