/*
 * An iPhone-only button that opens the leaderboard UI. If the local user is not signed in, it
 * authenticates first and opens the leaderboard only when sign-in succeeds.
 */
using UnityEngine;

public class GameCenterButton : UIElement
{
    public override void Show(bool animated)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer) { return; }

        base.Show(animated);
    }

    private void OnPress(bool pressed)
    {
        if (!pressed) { return; }
        
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(delegate(bool success)
            {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
	}
}
