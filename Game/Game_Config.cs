internal static class Game_Config{
	public const float TIME_BEFORE_STUFF_SPAWNS = 1.5f;
	//
	// Values for each Background Layer
	//
	// EASY (Brown?) Starlue
	public const int BG_SPEED_EASY_DEEP		= 20;
	public const int BG_SPEED_EASY_MIDDLE 	= 40;
	public const int BG_SPEED_EASY_CLOSE 	= 60;
	// NORMAL (Blue Faint)
	public const int BG_SPEED_NORMAL_DEEP	= 20;
	public const int BG_SPEED_NORMAL_MIDDLE	= 40;
	public const int BG_SPEED_NORMAL_CLOSE	= 80;
	// MASSTER (Pink)
	public const int BG_SPEED_MASSTER_DEEP	= 40;
	public const int BG_SPEED_MASSTER_MIDDLE = 80;
	public const int BG_SPEED_MASSTER_CLOSE	= 160;
    // GOURMET (Maybe a different color?)
    public const int BG_SPEED_GOURMET_DEEP	= 20;
	public const int BG_SPEED_GOURMET_MIDDLE	= 40;
	public const int BG_SPEED_GOURMET_CLOSE	= 80;
	// CHECKPOINT (Red for Checkpoint stuff)
	public const int BG_SPEED_CHECKPOINT	= 10;
	// ENDLESS Old MD ORANGE
	public const int BG_SPEED_ENDLESS_DEEP 	= 30;
	public const int BG_SPEED_ENDLESS_MIDDLE = 50;
	public const int BG_SPEED_ENDLESS_CLOSE	= 90;
	public const int BG_SPEED_ENDLESS_ADD	= 3;
	// Starry Dust
	public const int BG_SPEED_SD_DEEP		= 20;
	public const int BG_SPEED_SD_MIDDLE		= 20;
	public const int BG_SPEED_SD_CLOSE		= 20;
	public const int BG_SPEED_SD_ADD		= 2;
	
	// Speed Erode values per mode for hold the button.
	public const int BG_ERODE_EASY_DEEP 	= 15;
	public const int BG_ERODE_EASY_MIDDLE 	= 30;
	public const int BG_ERODE_EASY_CLOSE 	= 45;
	// NORMAL (Blue Faint)
	public const int BG_ERODE_NORMAL_DEEP 	= 20;
	public const int BG_ERODE_NORMAL_MIDDLE	= 40;
	public const int BG_ERODE_NORMAL_CLOSE	= 80;
	// MASSTER (Pink)
	public const int BG_ERODE_MASSTER_DEEP	= 30;
	public const int BG_ERODE_MASSTER_MIDDLE	= 60;
	public const int BG_ERODE_MASSTER_CLOSE 	= 90;
    // Gourmet (Brown)
    public const int BG_ERODE_GOURMET_DEEP		= 0; //Unused
	// ENDLESS Old MD ORANGE
	public const int BG_ERODE_ENDLESS_DEEP 	= 20;
	public const int BG_ERODE_ENDLESS_MIDDLE = 40;
	public const int BG_ERODE_ENDLESS_CLOSE	= 60;
	public const int BG_ERODE_ENDLESS_ADD	= 3;
	// Starry Dust
	public const int BG_ERODE_SD_DEEP		= 5;
	public const int BG_ERODE_SD_MIDDLE		= 5;
	public const int BG_ERODE_SD_CLOSE		= 5;
	
	// Checkpoint Constants
	public const int TIME_ENDLESS_CHECKPOINT = 3;// Secconds levels are "locked"
	public const int ENDLESS_EXTRA_POINTS = 100; // How many Points do you get for surviving a lap  in Endless Mode?
	public const int SD_EXTRA_POINTS = 100; 	// How many Points do you get for surviving a lap  in Starry Dust Mode?
	public const int ENDLESS_DECREMENT = 2000; // How much difficolty rises every Checkpoint
	public const int SD_DECREMENT = 2000; // How much difficolty rises every Checkpoint
    
    // Gourmt constants
    public const int GOURMET_SPACE_INTERVAL	= 800; // The Unscaled Length of Space between patterns!
    public const int GOURMET_SPACE_VARIATION = 300; //How far off the game can go from the above value!
    public const int GOURMET_MIN_TOPPINGS = 12; // How many Toppings need each pattern to have...
	/// <summary>
	/// 83 sits above the 60 of GOURMET_BAD_REQ, so a pattern that clears the good bar also clears
	/// the bad one.
	/// </summary>
	public const int GOURMET_GOOD_REQ = 83; //Percent wants to be above...
	public const int GOURMET_BAD_REQ = 60; //Percent needs to be above...
}
