/*
 * Keeps the comet's particle systems on the player every frame and scales the trail's emission
 * with the player's size. Player and Game are looked up at Start. Update plays the trail only
 * while the player is alive, in game and not in Gourmet rank, and stops it otherwise.
 * SetPaused(true) records which systems were playing and pauses them, and SetPaused(false)
 * restarts the ones whose flags were set.
 */
using UnityEngine;

/// <summary>
/// This class controls the particle effects for the comet.
/// </summary>
public class Particles : MonoBehaviour
{
	private Player player;
	
	public ParticleSystem meteorForm;
	public ParticleSystem meteorExplode;
	public ParticleSystem meteorInvincible;
	public ParticleSystem meteorTrail;
	public ParticleSystem meteorSmallHit;
	public ParticleSystem meteorHit;
	public ParticleSystem meteorBigHit;
	
	public ParticleSystem UFOTrail;

	private bool _trailPlaying;
	private bool _invinciblePlaying;
	private bool _explodePlaying;
	private bool _ufoTrailPlaying;

	private Game _game;
	
	private void Start()
	{
		_game = Game.CurrentGame();
		player = Player.CurrentPlayer();
	}
	
	public void StopAll()
	{
		meteorTrail.Stop();
		meteorInvincible.Stop();
		meteorExplode.Stop();
		UFOTrail.Stop();
	}

	public void SetPaused(bool paused)
	{
		if (paused)
		{
			// Each isPlaying flag is read before Pause, so the resume branch knows which systems
			// to restart.
			_trailPlaying = meteorTrail.isPlaying;
			meteorTrail.Pause();
			_invinciblePlaying = meteorInvincible.isPlaying;
			meteorInvincible.Pause();
			_explodePlaying = meteorExplode.isPlaying;
			meteorExplode.Pause();
			_ufoTrailPlaying = UFOTrail.isPlaying;
			UFOTrail.Pause();
		}
		else
		{
			if (_trailPlaying)
			{
				meteorTrail.Play();
			}
			if (_invinciblePlaying)
			{
				meteorInvincible.Play();
			}
			if (_explodePlaying)
			{
				meteorExplode.Play();
			}
			if (_ufoTrailPlaying)
			{
				UFOTrail.Play();
			}

			_trailPlaying = _invinciblePlaying = _explodePlaying = false;
		}
	}
	
	private void Update()
	{	
		meteorForm.transform.localPosition = player.transform.localPosition;
		meteorExplode.transform.localPosition = player.transform.localPosition;
		meteorInvincible.transform.localPosition = player.transform.localPosition;
		meteorInvincible.transform.localRotation = player.transform.localRotation;
		meteorTrail.transform.localPosition = player.transform.localPosition;
		// Emission grows linearly with the player's width: a local x scale of 90 gives 5 particles
		// per second, and 180 gives 10.
		meteorTrail.emissionRate = player.transform.localScale.x * 5.0f / 90.0f;
		
		if (player.isAlive && _game.State == Game.GameState.Ingame
			&& _game.Rank != Game.GameRank.Gourmet)
		{
			if (!meteorTrail.isPlaying)
			{
				meteorTrail.Play();
			}
		}
		else
		{
			meteorTrail.Stop();
		}
	}
}
