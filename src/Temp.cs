using UnityEngine;

/// <summary>
/// Keeps the camera distance behind the target and eases toward the target's heading.
/// </summary>
public class Temp : MonoBehaviour {

	public Transform target;
	float yVelocity = 0.0f;
	public float smooth = 0.3f;
	public float distance = 5.0f;
	void Update ()
	{
		// Damp the rotation around the y-axis
		float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
		
		// Position the camera
		Vector3 position = target.position;
		// Rotating (0,0,-distance) by the damped yaw places the camera behind the target.
		position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, 0, -distance);
		transform.position = position;
		
		// Always look at the target
		transform.LookAt(target);
	}
}
