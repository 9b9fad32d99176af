using UnityEngine;

/// <summary>
/// This class sets the object with this script attatched to the position of another, with parallax!.
/// </summary>
public class ParallaxFollow : MonoBehaviour
{
	public GameObject objectToFollow;
	public float parallaxAmount = 1;
	
	void Update()
	{
		// The followed object's local position is scaled, so an amount below 1 moves this object
		// less and an amount of 0 pins it to the origin.
		transform.localPosition =  objectToFollow.transform.localPosition*parallaxAmount;
	}
}
