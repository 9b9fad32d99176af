/*
 * Works as a floating thumbstick. The point where the finger or left mouse button first goes down
 * becomes the centre. The offset from that centre is clamped to touchRadius and divided by it,
 * giving axes of length at most 1. A second finger going down, or the right mouse button, boosts
 * through DidBoost. For the mouse, a LineRenderer circle of touchRadius is drawn around the
 * centre, and it is replaced on each press.
 */
using UnityEngine;

public class VirtualThumbstick : BaseInput
{
	private int vertexCount = 128;
	private void AddLineRenderer(Vector2 position)
	{
		// The existing renderer is removed right away so that only one circle exists on the
		// object.
		Object.DestroyImmediate(gameObject.GetComponent<LineRenderer>());
		LineRenderer lr = gameObject.AddComponent (typeof(LineRenderer)) as LineRenderer;
		Color color = new Color(0.5f, 0.5f, 0.5f, 1f);
		lr.material = new Material (Shader.Find("Particles/Additive"));
		lr.SetColors (color, color);
		lr.SetWidth (1,1);
		// One extra vertex repeats the first point at angle 2π, which closes the circle.
		lr.SetVertexCount (vertexCount+1);
		
		// Draw circle around position
		for (int i=0; i<vertexCount+1; ++i)
		{
			// Draw circle
			float angle = (float) i/vertexCount * Mathf.PI*2;
			// With 128 vertices, i = 32 gives angle π/2, so the point lies touchRadius straight
			// above the centre.
			Vector3 v = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f)*touchRadius;
			v.x += position.x;
			v.y += position.y;
			
			lr.SetPosition(i, v);
		}
	}
	
	//------------------------------
    // VARIABLES
    //------------------------------
	
    public float touchRadius = 100f;
	
	private int _touchID = -1;
	private Vector2 _startPosition = Vector2.zero;

	public override void Reset()
	{
		_touchID = -1;
		_startPosition = Vector2.zero;
	}

	//------------------------------
	// Functions
	//------------------------------

	private Vector2 NormalizeToRadius(Vector2 offset)
	{
		// Normalize
		if (offset.magnitude > touchRadius) {
			// With touchRadius 100, an offset (0, 250) is clamped to (0, 100) and becomes (0, 1).
			// An offset (30, 40) is not clamped and becomes (0.3, 0.4).
			offset = offset.normalized * touchRadius;
		}
		
		offset.x /= touchRadius;
		offset.y /= touchRadius;
		return offset;
	}
	
	protected override Vector2 UpdateMouseInput()
	{
		Vector2 offset = Vector2.zero;
		
		if (!Input.GetMouseButton(0)) {
			return offset;
		}
		
		Vector3 touchPosition = Input.mousePosition;
        // This shift only changes where the circle is drawn. The offset is the difference of two
        // shifted points, so the shift cancels out there.
        touchPosition.x -= Screen.width/2;
        touchPosition.y -= Screen.height/2;
		
		if (Input.GetMouseButtonDown(0))  {
			_startPosition = touchPosition;
			AddLineRenderer(_startPosition);
		}
		
		if (Input.GetMouseButtonUp(0)) {
            _axes = Vector2.zero;
		}
		
		if (Input.GetMouseButton(0))  {
			// The offset is start minus current, so dragging right gives a negative x.
			offset = _startPosition - new Vector2(touchPosition.x, touchPosition.y);
		}
		
		if (Input.GetMouseButtonDown(1)) {
			boostPressed = true;
            DidBoost();
		}
		
		return NormalizeToRadius(offset);
    }
	
	protected override Vector2 UpdateTouchInput()
	{
		Vector2 offset = Vector2.zero;
		
		if (Input.touchCount == 0) {
			return offset;
		}
		
		foreach (Touch touch in Input.touches) {
			switch (touch.phase)
			{
			case TouchPhase.Began:
				if (_touchID == -1) {
					_touchID = touch.fingerId;
					_startPosition = touch.position;
				}
				else if (touch.fingerId != _touchID && !boostPressed) {
					boostPressed = true;
					DidBoost();
				}
				break;
			}
		
			if (touch.fingerId == _touchID) {
				switch (touch.phase) {
                    case TouchPhase.Moved:
                        offset = _startPosition - touch.position;
					    break;
                    case TouchPhase.Canceled:
						_touchID = -1;
						_axes = Vector2.zero;
                        break;
					case TouchPhase.Ended:
						_touchID = -1;
						_axes = Vector2.zero;
						break;
				}
			}
		}
		return NormalizeToRadius(offset);
    }
}
