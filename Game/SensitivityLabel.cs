/*
 * Displays the accelerometer sensitivity by registering a callback with the scene's
 * AccelerometerInput in Awake. The label text changes only when that callback fires.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class SensitivityLabel : MonoBehaviour
{
    private UILabel _label;

    private void Awake()
    {
        _label = GetComponent<UILabel>();

        AccelerometerInput accelerometer = FindObjectOfType(typeof(AccelerometerInput)) as AccelerometerInput;
        accelerometer.AddUpdateSensitivityDelegate(UpdateSensitivity);
    }

    void UpdateSensitivity(int sensitivity)
    {
        _label.text = sensitivity.ToString();
    }
}
