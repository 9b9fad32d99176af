/*
 * An Android-only button that opens Google Play Games screens, chosen by its action field. A press
 * first plays the attached sound, if there is one. If the user is not signed in, the press starts
 * sign-in and stops there, so the requested screen opens only on a later press after sign-in.
 * ShowLeaderboards and ShowAchievements each open their full list.
 */
using UnityEngine;

public class GooglePlayButton : UIElement
{
    public enum GooglePlayAction
    {
        ShowLeaderboards,
        ShowAchievements,
        ShowMultiplayer
    }

    public GooglePlayAction action;

    public override void Show(bool animated)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        base.Show(animated);
    }

    public override void Hide(bool animated)
    {
        base.Hide(animated);
    }

    private void OnPress(bool pressed)
    {
        if (!pressed) { return; }

        if (audio)
        {
            audio.Play();
        }

        if (!GoogleGamesBinding.GetIsSignedIn())
        {
            GoogleGamesBinding.DoSignIn();
            return ;
        }

        if (action == GooglePlayAction.ShowLeaderboards)
        {
            GoogleGamesBinding.DoShowAllLeaderboards();
        }
        if (action == GooglePlayAction.ShowAchievements)
        {
            GoogleGamesBinding.DoShowAllAchievements();
        }
        if (action == GooglePlayAction.ShowMultiplayer)
        {
        }
    }

}
