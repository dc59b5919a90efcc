using UnityEngine;

public class SmoothFollow : MonoBehaviour 
{
	public Transform target;
	public float distance = 10;
	public float height = 5;
	// False while a trailer is hitched: the camera then sits further back to keep it in view.
	public bool closeCamera = true;
	public float trailerDistance = 8;

	/// <summary>
	/// Places the camera height above and distance behind its target, along the target's forward.
	/// </summary>
	public void LateUpdate()
	{
		float behind = closeCamera ? distance : distance + trailerDistance;
		transform.position = target.position - target.forward * behind + Vector3.up * height;
	}
}
