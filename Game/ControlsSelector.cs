/*
 * Lets the player choose between three control schemes (tilt, tap to move, hold and drag) with
 * three toggles, each paired with a tutorial submenu. The chosen scheme lives in
 * InputManager.Instance.controlType, which is shared state: togglePressed writes it, and
 * DisplayTutorials reads it back. Showing this menu shows its child elements and then calls
 * DisplayTutorials, which turns on only the matching toggle and shows its submenu. Hiding the menu
 * hides the child elements and all three submenus.
 */
using UnityEngine;

public class ControlsSelector : Menu
{

    public SettingsToggle tiltButton;
    public SettingsToggle tapButton;
    public SettingsToggle holdButton;

    public Menu tiltMenu;
    public Menu tapMenu;
    public Menu holdMenu;
    public Menu thumbstickMenu;

    public UISpriteAnimation moveTilt, moveTap, moveHold;
    public UISpriteAnimation dashTilt, dashTap, dashHold;

    public UISprite moveTitle;
    public UISprite boostTitle;

    Vector3 moveTutOnScreen = new Vector3(-295, -120.0f, 0.0f);
    Vector3 moveTutOffScreen = new Vector3(1500, -30, 0);

    Vector3 dashTutOnScreen = new Vector3(295, -120, 0);
    Vector3 dashTutOffScreen = new Vector3(1500, -400, 0);

    /// <summary>
    /// Receives the toggle that was pressed. A toggle that matches none of the three changes
    /// nothing. Each branch clears the other two toggles, stores its scheme in InputManager, shows
    /// its own submenu and hides the other two.
    /// </summary>
    public void togglePressed(SettingsToggle toggle)
    {
        if (toggle == tiltButton)
        {
            tiltMenu.Show();
            tapMenu.Hide();
            holdMenu.Hide();
            tapButton.State = false;
            holdButton.State = false;
            InputManager.Instance.controlType = InputManager.ControlType.Tilt;
        }
        else if (toggle == tapButton)
        {
            tiltButton.State = false;
            holdButton.State = false;
            InputManager.Instance.controlType = InputManager.ControlType.TapToMove;
            tapMenu.Show();
            tiltMenu.Hide();
            holdMenu.Hide();
        }
        else if (toggle == holdButton)
        {
            tiltButton.State = false;
            tapButton.State = false;
            InputManager.Instance.controlType = InputManager.ControlType.HoldAndDrag;
            holdMenu.Show();
            tiltMenu.Hide();
            tapMenu.Hide();
        }
    }

    /// <summary>
    /// The base Show reveals this menu's own child elements. DisplayTutorials then brings up the
    /// submenu for the current scheme.
    /// </summary>
    public override void Show(bool animated)
    {
        base.Show(animated);
        DisplayTutorials();
    }

    public override void Hide(bool animated)
    {
        base.Hide(animated);
        HideTutorials();
    }

    /// <summary>
    /// All three toggles are cleared first, so after this only the toggle for the stored scheme is
    /// on. Any scheme other than HoldAndDrag or Tilt falls through to the tap branch. This method
    /// shows one submenu but hides none; Hide relies on HideTutorials for that.
    /// </summary>
    public void DisplayTutorials()
    {
        tiltButton.State = false;
        tapButton.State = false;
        holdButton.State = false;

        if (InputManager.Instance.controlType == InputManager.ControlType.HoldAndDrag)
        {
            holdMenu.Show();
            holdButton.State = true;
        }
        else if (InputManager.Instance.controlType == InputManager.ControlType.Tilt)
        {
            tiltMenu.Show();
            tiltButton.State = true;
        }
        else
        {
            tapMenu.Show();
            tapButton.State = true;
        }
    }

    public void HideTutorials()
    {
        tiltMenu.Hide();
        tapMenu.Hide();
        holdMenu.Hide();
    }
}
