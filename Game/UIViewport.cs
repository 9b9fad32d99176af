using UnityEngine;

/// <summary>
/// This script, when attached to a camera, will modify its rectangle and size parameters in order for it to
/// properly display its contents without distorting anything.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera"), RequireComponent(typeof(Camera)), ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// If either corner is unset, the camera is left unchanged.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so v1.y is the bottom edge. On a 1000x500 screen with
			// v0=(100,400) and v1=(300,100), the rect is (0.1, 0.2, 0.2, 0.6).
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

			// The size follows the rect height so contents keep their scale. fullSize 1 at height
			// 0.6 gives 0.6.
			float diff = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != diff) mCam.orthographicSize = diff;
		}
	}
}
