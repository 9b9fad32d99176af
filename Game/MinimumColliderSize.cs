using UnityEngine;

/// <summary>
/// This class is used to set a minimum collider size on an object with a box collider.
/// </summary>
/// <description>
/// This class is used to set a minimum collider size on an object with a box collider. 
/// </description>
[RequireComponent(typeof(BoxCollider))]
public class MinimumColliderSize : MonoBehaviour
{
	public float minimumSize = 50;

	private void Start()
	{
		BoxCollider c = GetComponent<BoxCollider>();
		// Extents are half sizes, so each axis ends up at least twice minimumSize wide; the z
		// extent is always forced to zero.
		c.extents = new Vector3(Mathf.Max (c.extents.x,minimumSize), Mathf.Max (c.extents.y, minimumSize), 0);
	}
}
