/*
 * An iPhone-only button that calls the natively linked _showMoreGames function when pressed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MoreGamesButton : UIElement
{
	[DllImport ("__Internal")] private static extern void _showMoreGames();

    public override void Show(bool animated)
	{
        if (Application.platform != RuntimePlatform.IPhonePlayer) { return; }

		base.Show(animated);
	}

	private void OnPress(bool isPressed)
	{
	    if (!isPressed) { return; }
		_showMoreGames();
    }
}
