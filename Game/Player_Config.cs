/// <summary>
/// This class contains the configureable values related to the player ship.
/// </summary>
internal static class Player_Config {
	/// <summary>
	/// Both base masses lie between MIN_MASS and MAX_MASS (5000 to 100000). Keep them in that range
	/// when tuning.
	/// </summary>
	public const float BASE_MASS = 20000.0f;
	public const float BASE_GOURMET_MASS = 30000.0f;
	public const int MAX_SPEED		= 9;
	public const float SLOW_DOWN_AMOUNT		= 0.75f;
	public const float ACCELERATION			= 0.5f;
	public const int TIME_INVUL = 5;
	public const int FLASH_RATE = 100;
    
    public const float MAX_MASS = 100000.0f;
    public const float MIN_MASS = 5000.0f;
    public const int MAX_SD_MASS = 10000;
    
    public const float MAX_SCALE = 450.0f;
}
