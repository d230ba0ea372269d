/*
 * Moves a CharacterController sideways from the static horizontal input and jumps when the static
 * jump flag is set, consuming it. Input is read only while grounded, and gravity builds up every
 * frame.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
	public static float horizontal;
	public static bool jump;
	
	public float speed = 1f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	
	private Vector3 moveDirection = Vector3.zero;

	void Update()
	{
		// Fetched every frame; the object must carry a CharacterController.
		CharacterController controller = GetComponent<CharacterController>();
		if( controller.isGrounded )
		{
			moveDirection = new Vector3(horizontal, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (jump)
			{
				moveDirection.y = jumpSpeed;
				jump = false;
			}
		}
		
		// Applied even when grounded, so the controller keeps pressing into the ground and
		// isGrounded stays true.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
