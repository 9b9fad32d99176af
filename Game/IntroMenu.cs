//The loading menu that loads the main menu
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class IntroMenu : Menu
{
    public Menu mainMenu;

    /// <summary>
    /// Nothing appears at once. The coroutine waits 2 s and switches the game to MainMenu, waits 1
    /// s and resets the player, then after 3 s more (6 s in all) shows either the main menu or this
    /// menu's own elements.
    /// </summary>
    public override void Show(bool animated = true)
    {
        StartCoroutine(ShowAfterDelay(animated));
    }

    IEnumerator ShowAfterDelay(bool animated)
    {
        yield return new WaitForSeconds(2.0f);
        Game.CurrentGame().SetState(Game.GameState.MainMenu);

        yield return new WaitForSeconds(1.0f);
        Player.CurrentPlayer().Reset();

        yield return new WaitForSeconds(3.0f);
        // ModesButton writes this flag as 1 when a mode is started. Players who have never started
        // one see this menu instead of the main menu.
        bool hasPlayed = PlayerPrefs.GetInt("player.hasplayedonce", 0) == 1;
        if (hasPlayed)
        {
            mainMenu.Show();
        }
        else
        {
            base.Show(animated);
        }
    }
}
