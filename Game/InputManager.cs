/*
 * Holds the four control schemes required on this GameObject and exposes the selected one's axes
 * as the input direction. Awake puts the schemes in an array indexed by ControlType, subscribes
 * DidBoost to each, and restores the saved choice from PlayerPrefs. Setting controlType swaps the
 * scheme, resets it and saves the choice. While the player is dashing, InputDirection returns the
 * direction captured at the boost instead of live axes.
 */
using UnityEngine;

[RequireComponent(typeof(TapToMove))]
[RequireComponent(typeof(AccelerometerInput))]
[RequireComponent(typeof(HoldAndDrag))]
[RequireComponent(typeof(VirtualThumbstick))]
public class InputManager : MonoBehaviour
{
	//---------------------------------------
	// Properties
	//---------------------------------------
	
	private BaseInput _currentInput = null;
	private BaseInput[] _controlSchemes;
	
	public enum ControlType
	{
		Tilt = 0,
		TapToMove = 1,
		HoldAndDrag = 2,
		VirtualThumbstick = 3
	}
	
	private ControlType _controlType;
	
	private Player _player;
	
	public static InputManager Instance
	{
		get
		{
			// The scene is searched on every access, with nothing cached, and the result is null
			// when no InputManager exists.
			return FindObjectOfType(typeof(InputManager)) as InputManager;
		}
	}
	
	private Vector2 _boostDirection = Vector2.zero;
	
	public Vector2 InputDirection
	{
		get
		{
			if (_player.isDashing) {
				return _boostDirection;
			}
			
			return _currentInput.axes;
		}
	}
	
	public Vector2 DashingDirection
	{
		get
		{
			return _boostDirection;
		}
	}
	
	public ControlType controlType
	{
		get
		{
			return _controlType;
		}
		set
		{
			_controlType = value;
			// The array order in Awake must match the enum values, for example Tilt = 0 maps to
			// AccelerometerInput.
			_currentInput = _controlSchemes[(int)value];
			_currentInput.Reset();

			
			PlayerPrefs.SetInt("input.controlType", (int)value);
			PlayerPrefs.Save();
		}	
	}
	
	//---------------------------------------
	// Functions
	//---------------------------------------
	
	private void DidBoost(BaseInput input)
	{
		// Every scheme has this delegate, so this check drops boosts from the schemes that are not
		// selected.
		if (input != _currentInput) {
			return;
		}
		// Normalizing gives the dash a unit direction whatever the stick's magnitude. Zero axes
		// give a zero dash direction.
		_boostDirection = input.axes.normalized;
		_player.DidBoost();
	}
	
	private void Awake()
	{
		_player = Player.CurrentPlayer();
		
		_controlSchemes = new BaseInput[4];
		_controlSchemes[0] = this.GetComponent<AccelerometerInput>();
		_controlSchemes[1] = this.GetComponent<TapToMove>();
		_controlSchemes[2] = this.GetComponent<HoldAndDrag>();
		_controlSchemes[3] = this.GetComponent<VirtualThumbstick>();
		
		foreach (BaseInput input in _controlSchemes)
		{
			input.AddOnBoostDelegate(DidBoost);
		}
		
		// The stored int is used directly as the array index, so it must be 0 to 3.
		int loadedControlType = PlayerPrefs.GetInt("input.controlType", (int)ControlType.Tilt);
		_controlType = (ControlType)loadedControlType;
		_currentInput = _controlSchemes[loadedControlType];
	}

	public void Reset() {
		_currentInput.Reset();
	}

}
