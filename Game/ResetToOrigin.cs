using UnityEngine;

/// <summary>
/// Resets its position to the origin at all times in this class.
/// </summary>
public class ResetToOrigin : MonoBehaviour
{
	private void Update()
	{
		// Position lerps back toward the origin, but not while an iTween is animating it.
		if (GetComponent<iTween>() != null)
		{
			return;
		}
		
    	transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, Time.deltaTime);
	}
}
