/*
 * When pressed while the results camera is showing, clears the rank, resets the level and player,
 * switches back to the game and particle cameras, and leaves the results for the main menu.
 */
using UnityEngine;

/// <summary>
/// A continue button for singleCasualty end.
/// </summary>
public class ContinueButton : MonoBehaviour 
{
	public Camera gameCamera;
	public Camera resultCamera;
	public Camera particleCamera;
	public Level level;
	
	private Game _game;
	
	private void Awake()
	{
		_game = Game.CurrentGame();
	}
	
	private void OnPress(bool isPressed)
	{
		if (!isPressed)
		{
			return;
		}
		
		// Presses are ignored while the results camera is off, so this reset only runs from the
		// results view.
		if (!resultCamera.enabled)
		{
			return;
		}
		
		level.game.Rank = Game.GameRank.None;
		level.Reset();
		level.player.Reset();
		
		resultCamera.enabled = false;
		gameCamera.enabled = true;
		particleCamera.enabled = true;
		
		
		_game.ExitGame(true);
		_game.resultsMenu.Hide();
		_game.mainMenu.Show();
	}
}
