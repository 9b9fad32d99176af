/*
 * Base for menu elements that show by moving to their recorded local position and hide by moving
 * down by hideOffset. Their collider is switched off while hidden so they can't be clicked.
 */
using UnityEngine;

public class UIElement : MonoBehaviour {
	public float hideOffset = -200;
	
	protected Vector3 _startPosition { get; private set; }
	protected Menu _parentMenu { get; private set; }
	
	protected bool _hidden { get; private set; }
	
	public virtual void Awake() {
		_startPosition = transform.localPosition;
		
		if (GetComponent<UIAnchor>()) {
			// The anchor is disabled so it cannot move the element away from the recorded start
			// position.
			GetComponent<UIAnchor>().enabled = false;
		}		
		
		_parentMenu = transform.parent.GetComponent<Menu>();
		_hidden = false;
	}
	
	protected virtual void MoveTo(Vector3 position, bool animated) {
		if (animated) {
			// Animated moves run in local space over 0.5 seconds after a 0.1 second delay, so
			// _hidden changes before the move ends.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", position,
			    "time", 0.5f,
				"isLocal", true,
				"delay", 0.1f		
			));
		}
		else {
			transform.localPosition = position;	
		}
	}
	
	/// <summary>
	/// Hook run at the start of every Show; it does nothing here.
	/// </summary>
	protected virtual void Reset() {
		
	}
	
	public virtual void Show(bool animated = true) {
		Reset();
		
		MoveTo(_startPosition, animated);
		
		//make the object clickable
		if(collider) {
			collider.enabled = true;
		}
		
		_hidden = false;
	}
	
	public virtual void Hide(bool animated = true) {
		// With the default offset of -200, an element at y 50 hides at y -150.
		MoveTo(_startPosition + new Vector3(0, hideOffset, 0), animated);
		
		//remove from the clickable items
		if(collider) {
			collider.enabled = false;
		}
		
		_hidden = true;
	}
}
