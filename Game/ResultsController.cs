using UnityEngine;

/// <summary>
/// This class presents The game over/results screen with variety of ending screens
/// and results, plus the high-score.
/// </summary>
public class ResultsController : Menu
{
	public Camera localCamera;
	public Game game;

	public UISprite gameOver;           //is displayed when the player is out of the game.

	public UISprite singleCasualty;
	public UISprite cityDestroyed;
	public UISprite continentDestroyed;
	public UISprite planetDestroyed;
	
	public UISprite gourmetGood;
	public UISprite gourmetBad;
	public UISprite gourmetDeadly;

	public UISprite casualtiesLabel;
	public UILabel casualtiesValue;

	public UILabel scoreLabel;

	/// <summary>
	/// Shows the results screen without animation.
	/// </summary>
	/// <param name="animated">Ignored; the screen is never animated.</param>
	public override void Show(bool animated = true)
	{
		// The animated argument is ignored, so the screen always appears and hides instantly.
		base.Show(false);
		localCamera.enabled = true;
	}
	/// <summary>
	/// Hides the results screen without animation.
	/// </summary>
	/// <param name="animated">Ignored; the screen is never animated.</param>
	public override void Hide(bool animated = true)
	{
		base.Hide(false);
	}
	
	/// <summary>
	/// Configures the results screen for ending.
	/// </summary>
	/// <param name="ending">Ending.</param>
	/// <param name="finalSize">Final size.</param>
	/// <param name="finalScore">Final score.</param>
	public void ConfigureForEnding(Game.Ending ending, float finalSize, int finalScore)
	{
		// Every ending sprite is hidden first, so exactly one at most is shown afterwards.
		gameOver.alpha = 0;
		
		singleCasualty.alpha = 0;
		cityDestroyed.alpha = 0;
		continentDestroyed.alpha = 0;
		planetDestroyed.alpha = 0;
		
		gourmetGood.alpha = 0;
		gourmetBad.alpha = 0;
		gourmetDeadly.alpha = 0;
		
		scoreLabel.text = "YOUR SCORE: " + finalScore;
		
		if (ending == Game.Ending.GameOver
			|| ending == Game.Ending.GourmetHappy
			|| ending == Game.Ending.GourmetSick)
		{
			// These endings have no casualty count, so an earlier run's text is cleared here.
			casualtiesValue.text = string.Empty;
		}
		
		switch (ending)
		{
		case Game.Ending.GameOver:
			gameOver.alpha = 1;
			break;
		case Game.Ending.SingleCasualty:
			casualtiesValue.text = "total casualties: 1";
			singleCasualty.alpha = 1;
			break;
		case Game.Ending.CityDestroyed:
			// At a final size equal to BASE_MASS this gives 1000; at 60000 it gives (40000 / 40000
			// * 22 + 1) * 1000 = 23000.
			int numCasualties = (int)((finalSize - Player.BASE_MASS)
				/ (Player.BASE_MASS * 2) * 22 + 1) * 1000;
			casualtiesValue.text = "total casualties: " + numCasualties.ToString("N0");
			cityDestroyed.alpha = 1;
			break;
		case Game.Ending.ContinentalDestruction:
			// At 60000 this gives 50 million; each additional 30000 of size adds 750 million.
			numCasualties = (int)((finalSize - 60000f)
				/ (Player.BASE_MASS * 1.5f) * 750) + 50;
			casualtiesValue.text = "total casualties: " + numCasualties.ToString() + " million";
			continentDestroyed.alpha = 1;
			break;
		case Game.Ending.EarthDestruction:
			casualtiesValue.text = "total casualties: 7 billion";
			planetDestroyed.alpha = 1;
			break;
		case Game.Ending.GourmetDead:
			casualtiesValue.text = "total casualties: 1";
			gourmetDeadly.alpha = 1;
			break;
		case Game.Ending.GourmetHappy:
			gourmetGood.alpha = 1;
			break;
		case Game.Ending.GourmetSick:
			gourmetBad.alpha = 1;
			break;
		default:
			break;
		}
	}
}
