/*
 * Moves toward the last touched point and keeps going after the finger lifts, measuring the
 * direction from the player as the hold-and-drag scheme does. The touched point is remembered in
 * _lastInputPosition between calls. NormalizeDirectionToPosition clears it once the player is
 * inside the dead zone, which stops movement. Update counts down a double-tap timer, so a second
 * tap within 0.3 seconds triggers a boost.
 */
using UnityEngine;

// Touch input controls that keep moving towards the last touched point

public class TapToMove : BaseInput
{
	private Transform _playerTransform;

	protected int _touchID = -1;
	
	//---------------------------------------
    // Properties
    //---------------------------------------

	public float deadZone = 25f;
	public float easeDistance = 100;
	
	//---------------------------------------
    // Functions
    //---------------------------------------
    
	public override void Awake()
	{
		base.Awake();
		_playerTransform = Player.CurrentPlayer().transform;
	}
	
	public Vector2 NormalizeDirectionToPosition(Vector2 position)
	{
        position = ConvertTouchToCamera(position);
		Vector2 returnVector = position - new Vector2(_playerTransform.localPosition.x, _playerTransform.localPosition.y);
		float length = returnVector.magnitude;
		
		if (length <= deadZone) {
			// Clearing the target here makes the zero check in UpdateTouchInput return zero on
			// later frames, until a new tap sets a target.
			_lastInputPosition = Vector2.zero;
			return Vector2.zero;
		} 
			
		returnVector.Normalize();
		if (length < easeDistance) {
			float easeDenominator = easeDistance - deadZone;
			length -= deadZone;
			length /= easeDenominator;
			returnVector *= length;
		}	
		return returnVector;
	}
	
	protected override Vector2 UpdateMouseInput()
	{
		boostPressed = Input.GetMouseButtonDown(1);
		
		if (!Input.GetMouseButton(0)) {
			return Vector2.zero;
		}
		// The mouse moves the player only while the left button is held, and no target is
		// remembered.
		return NormalizeDirectionToPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
	
	private Vector2 _lastInputPosition = Vector2.zero;
	private float _doubleTapTimer = 0f;
	
	public override void Update()
	{
		base.Update();
		_doubleTapTimer -= Time.deltaTime;
	}
	
	protected override Vector2 UpdateTouchInput()
	{
		Vector2 inputPosition = _lastInputPosition;
		
		foreach (Touch touch in Input.touches)
		{
			// The non-short-circuit & gives the same result as && here, since both operands are
			// plain booleans.
			if (touch.phase == TouchPhase.Began & _touchID == -1)
			{
				_touchID = touch.fingerId;
				inputPosition = touch.position;
				
				// A first tap sets the timer to 0.3. A tap 0.2 s later finds 0.1 left, boosts and
				// zeroes the timer, so a third tap opens a new window instead of boosting again.
				if (_doubleTapTimer > 0f)
				{
					boostPressed = true;
					_doubleTapTimer = 0f;
				}
				else
				{
					_doubleTapTimer = 0.3f;
				}
			}
			
			if (touch.fingerId == _touchID)
			{
				switch (touch.phase)
				{
					case TouchPhase.Moved: inputPosition = touch.position; break;
					case TouchPhase.Stationary: inputPosition = touch.position; break;
					// Lifting the finger frees the touch id but leaves inputPosition unchanged, so
					// the target stays.
					case TouchPhase.Canceled: _touchID = -1; break;
					case TouchPhase.Ended: _touchID = -1; break;
				}
			}
		}	
		
		_lastInputPosition = inputPosition;	
		// Zero marks "no target", so a touch at screen pixel (0, 0) is also treated as no target.
		if (inputPosition == Vector2.zero) {
			return Vector2.zero;
		}	
		return NormalizeDirectionToPosition(inputPosition);
    }
}
