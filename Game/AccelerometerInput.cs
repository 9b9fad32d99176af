/*
 * Turns device tilt into a pair of axes measured from the tilt at the last Reset, and uses a fresh
 * touch to boost and aim at the touch point. Start loads the stored sensitivity level, which picks
 * scale and smoothing, then calls Reset so the current tilt becomes neutral. Setting Sensitivity
 * saves the level and notifies registered listeners.
 */
using UnityEngine;

public class AccelerometerInput : BaseInput
{
    Vector3 _initialAccel;
    Vector3 _currentAccel;

    Transform _playerTransform;

    public float horizontalSensitivity = 10;
    public float verticalSensitivity = 10;
    public float smooth = 2;
    public float deadZone = 0.1F;

    int sensitivity;
    public int Sensitivity
    {
        get { return sensitivity; }
        set
        {
            // Kept to 1 through 5, the levels SetSensitivity maps.
            sensitivity = Mathf.Clamp(value, 1, 5);
            SetSensitivity(sensitivity);
        }
    }

    public override void Reset()
    {
        _initialAccel = Input.acceleration;
        _currentAccel = Vector3.zero;
    }

    public override void Start()
    {
        Sensitivity = PlayerPrefs.GetInt("controls.acclerometer.sensitivity", 3);
        _playerTransform = Player.CurrentPlayer().transform;
        Reset();
    }

    Vector2 UpdateAccelerometer() {

        // Low-pass filter: with smooth 4 at 60 fps each frame moves a fifteenth of the way to the
        // new reading, damping spikes.
        _currentAccel = Vector3.Lerp(_currentAccel, Input.acceleration - _initialAccel, Time.deltaTime * smooth);

        // The dead zone applies after scaling: a smoothed 0.005 at sensitivity 10 is 0.05, under
        // 0.1, so it reads 0.
        float xAxis = Mathf.Abs(_currentAccel.x * horizontalSensitivity) < deadZone ? 0 : _currentAccel.x * horizontalSensitivity;
        float yAxis = Mathf.Abs(_currentAccel.y * verticalSensitivity) < deadZone ? 0 : _currentAccel.y * verticalSensitivity;

        return new Vector2(Mathf.Clamp(xAxis, -1, 1), Mathf.Clamp(yAxis, -1, 1));
    }

    #region Delegate stuff

    public delegate void UpdateSensitivityDelegate(int sensitivity);
    UpdateSensitivityDelegate _updateSensitivityDelegate;
    public void AddUpdateSensitivityDelegate(UpdateSensitivityDelegate del)
    {
        _updateSensitivityDelegate += del;
    }

    #endregion

    protected override Vector2 UpdateMouseInput()
    {
        // A click boosts; the axes still come from tilt.
        boostPressed = Input.GetMouseButtonDown(0);

        return UpdateAccelerometer();
    }

	protected override Vector2 UpdateTouchInput() {

        foreach (Touch t in Input.touches)
        {
            // The first touch that began this frame wins and returns a unit vector from the meteor
            // to the touch, so that frame moves at full strength toward the tap.
            if (t.phase == TouchPhase.Began)
            {
                boostPressed = true;
                Vector2 touch_pos = ConvertTouchToCamera(t.position);
                Vector2 direction = touch_pos - new Vector2(_playerTransform.localPosition.x, _playerTransform.localPosition.y);
              
                return direction.normalized;
            }
        }

        return UpdateAccelerometer();
	}

    void SetSensitivity(int sensitivity)
    {
        switch (sensitivity)
        {
            case 1:
            horizontalSensitivity = verticalSensitivity = 2; 
            smooth = 2;
            break;
            case 2:
            horizontalSensitivity = verticalSensitivity = 5;
            smooth = 3;
            break;
            case 3:
            horizontalSensitivity = verticalSensitivity = 10;
            smooth = 4;
            break;
            case 4:
            horizontalSensitivity = verticalSensitivity = 15;
            smooth = 6;
            break;
            case 5:
            horizontalSensitivity = verticalSensitivity = 20;
            smooth = 8;
            break;
            default:
            horizontalSensitivity = verticalSensitivity = 10;
            smooth = 4;
            break;
        }

        // Listeners get the clamped level after the scale and smoothing change.
        if (_updateSensitivityDelegate != null)
        {
            _updateSensitivityDelegate(sensitivity);
        }

        // Saved under the same key Start reads.
        PlayerPrefs.SetInt("controls.acclerometer.sensitivity", sensitivity);
        PlayerPrefs.Save();
    }
}
