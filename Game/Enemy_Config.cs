//
// Point values
//
internal static class Enemy_Config {
	/// <summary>
	/// Const values are copied into each use when compiled, so anything reading them must be
	/// rebuilt after an edit.
	/// </summary>
	public const int POINTS_Asteroid     = 2000;
	public const int POINTS_WeirdAsteroid= 3000;
	public const int POINTS_Debris       = 2000;
	public const int POINTS_MiniDebris   =  700;
	public const int POINTS_Satellite    = 4000;
	public const int POINTS_Ship         = 3500;
	public const int POINTS_UFO          = 1000;
	/// <summary>
	/// Negative values are penalties; one Missile (-24000) cancels out twelve Asteroids (12 ×
	/// 2000).
	/// </summary>
	public const int POINTS_BlackHole    = -250;
	public const int POINTS_Mine         =-10000;
	public const int POINTS_Missile      =-24000;
	public const int POINTS_SmallMissile = -8000;
	public const int POINTS_GOURMETGOOD  = 3000;
	public const int POINTS_GOURMETBAD   =-5000;
	
	//
	// Scale Values
	//
	public const float SCALE_DEBRIS = 0.4f;
	public const float SCALE_MiniDebris = 0.8f;
	public const float SCALE_Satellite = 0.3f;
	public const float SCALE_UFO = 0.4f;
	public const float SCALE_WeirdAsteroid = 0.7f;
	public const float SCALE_SmallMissile = 0.3f;
	
	//
	// Speed Values
	//
	public const float BASE_SPEED_Asteroid = 3;
	public const int BASE_SPEED_Debris = 3;
	public const int BASE_SPEED_MiniDebris = 3;
	public const int BASE_SPEED_WeirdAsteroid = 4;
	
	//
	// Other values for spwanning etc.
	//
	public const float MISSILE_ALERT_TIME = 0.5f;
	public const float BLACK_HOLE_TIMER = 0.1f; // The black hole randomly disapears, but what are the odds??? This timer is how often it checks!!
}
