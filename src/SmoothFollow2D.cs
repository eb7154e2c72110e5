/*
 * Each frame, moves this object toward the target's x and y with Mathf.SmoothDamp, leaving z
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	
	private Transform thisTransform;
	/// <summary>
	/// Holds SmoothDamp's current speed on each axis from one frame to the next.
	/// </summary>
	private Vector2 velocity;

	public virtual void Start() {
		thisTransform = this.transform;
	}
	
	public virtual void Update() {
		float newXPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		// x is written back first, so the y step starts from the updated position.
		thisTransform.position = new Vector3(newXPosition, thisTransform.position.y, thisTransform.position.z);
		
		float newYPosition = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = new Vector3(thisTransform.position.x, newYPosition, thisTransform.position.z);
	}
}
