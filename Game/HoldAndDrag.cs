/*
 * Turns one held touch, or the held left mouse button, into a movement direction from the player
 * toward the touched point. UpdateTouchInput locks onto the first finger to go down and follows it
 * until it lifts, and any other finger going down meanwhile sets boostPressed. The held point is
 * passed to NormalizeDirectionToPosition, which measures it against the player's local position
 * cached in Awake.
 */
using UnityEngine;

// Touch input controls that holds onto touchpoint until lifted

public class HoldAndDrag : BaseInput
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
		// Only x and y of the player's local position are used, so the converted touch point must
		// be in that same plane and space.
		Vector2 returnVector = position - new Vector2(_playerTransform.localPosition.x, _playerTransform.localPosition.y);
		float length = returnVector.magnitude;
		
		if (length <= deadZone) {
			return Vector2.zero;
		}
		returnVector.Normalize();
		// Between the dead zone and easeDistance the unit vector is scaled linearly. With deadZone
		// 25 and easeDistance 100, a point 62.5 away gives (62.5 - 25) / 75 = 0.5, and anything
		// 100 or farther gives length 1. This branch needs length above deadZone and below
		// easeDistance, so its denominator is always positive.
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
		// Mouse coordinates are screen pixels, as touches are; the conversion centres them.
		return NormalizeDirectionToPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
		
	protected override Vector2 UpdateTouchInput()
	{
		Vector2 inputPosition = Vector2.zero;
		
		if (Input.touchCount == 0) {
			return inputPosition;
		} 
		
		foreach (Touch touch in Input.touches) {
			switch (touch.phase) {
			case TouchPhase.Began:
				// The first finger down claims the stick, and any later finger going down while it
				// is held counts as a boost.
				if (_touchID == -1) {
					_touchID = touch.fingerId;
					inputPosition = touch.position;
				}
				else if (!boostPressed) {
					boostPressed = true;
				}
				break;
			}
			
			if (touch.fingerId == _touchID) {
				switch (touch.phase) {
				case TouchPhase.Moved:
					inputPosition = touch.position;
					break;
				case TouchPhase.Stationary:
					inputPosition = touch.position;
					break;
				case TouchPhase.Canceled:
					_touchID = -1;
					inputPosition = Vector2.zero;
					break;
				case TouchPhase.Ended:
					_touchID = -1;
					inputPosition = Vector2.zero;
					break;
				}
			}
		}
		// Once the tracked finger has ended or been cancelled, the result is zero rather than its
		// last position.
		if (_touchID == -1) {
			return Vector2.zero;
		}
		return NormalizeDirectionToPosition(inputPosition);
    }
}
