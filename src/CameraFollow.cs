/*
 * Places the camera in LateUpdate, after the target has moved, according to _cameraEffect, and
 * only Effect1 and Effect2 act. In Effect1, while ahead of the target on z, the camera creeps
 * along the target's forward within 200 units and keeps facing it. Once level or behind, it trails
 * the target at a smoothed yaw, at a height that eases toward 8 and then, after ComeClose fires
 * two seconds later, toward 15. Effect2 only faces the target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public enum CameraFollowEffects {Effect1, Effect2, Effect3, Effect4, Effect5, Effect6, Effect7, Effect8};
	public CameraFollowEffects _cameraEffect;
	
    public Transform target;
    public float smooth=0.03f;
    public float distance=5;
    public float yOffset;
    public float rotationSpeed;
	public float lookatX, lookatY, lookatZ;
    private float yVelocity;
	public float speed;
	public bool goFar;
	public bool startCameraEffects;

	public bool firstTime;
	// Use this for initialization
	void Start () {
		goFar = true;
		firstTime = true;
	}

	void SetYoffsetValue()
	{
		if (goFar) {
			if (yOffset > 8f) {
				// Each second removes about half the height. From 20 at 60 fps it drops about 0.17
				// the next frame, and at or below 8 it snaps to 8.
				yOffset -= Time.deltaTime * yOffset / 2;
			} else {
				yOffset = 8.0f;
			}
		} else {
			if (yOffset < 15) {
				yOffset += Time.deltaTime * yOffset / 2;
			} else {
				yOffset = 15;
			}
		}
	}

	// Update is called once per frame
	void LateUpdate () {
		if (_cameraEffect == CameraFollowEffects.Effect1) {

			if (transform.position.z > target.position.z) {
				if(Vector3.Distance(transform.position, target.position) < 200){
					transform.Translate (transform.TransformDirection (target.forward) * Time.deltaTime * 8);
				}
				transform.LookAt (target);
			} 
			else
			{
				SetYoffsetValue();
				if (firstTime) {
					Invoke ("ComeClose", 2);
					firstTime = false;
				}
				float yAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
    	        Vector3 position = target.position;

				// Rotating (0, yOffset, -distance) by the smoothed yaw puts the camera distance
				// units behind the target's heading and yOffset above it.
				position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, yOffset, -distance);
				transform.position = position;
				transform.LookAt (target.position + new Vector3 (lookatX, lookatY, lookatZ));
			}
		} 
		if (_cameraEffect == CameraFollowEffects.Effect2) {
			transform.LookAt(target);
		}
	}


	void ComeClose()
	{
		goFar = false;
	}

}
