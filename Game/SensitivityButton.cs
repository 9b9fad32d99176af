/*
 * Each press adds changeValue to the scene's accelerometer sensitivity, so buttons with positive
 * and negative values can act as plus and minus. The press is also marked as a UI press for the
 * player.
 */
using UnityEngine;

public class SensitivityButton : MonoBehaviour
{
    public int changeValue;
    private AccelerometerInput _accelerometer;

    private void Awake()
    {
        _accelerometer = FindObjectOfType(typeof(AccelerometerInput)) as AccelerometerInput; 
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Player.CurrentPlayer().uiButtonPressed = true;

        _accelerometer.Sensitivity += changeValue;
        if (audio) { audio.Play(); }
    }
}
