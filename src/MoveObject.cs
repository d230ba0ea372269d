/*
 * Moves the player object forward at the shared speed GameManager._manager._carSpeed. Each frame
 * it eases that speed back toward the value captured in Start and pulls the object to local x 0.
 * It also straightens the object's local rotation and restores its starting scale. Nothing moves
 * while the shared speed is 0.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {

	public float speed;
	public Vector3 _newrot;
	public Vector3 _newPos;
	GameObject _new;
	float startDis;
	float valToIncrease;

	Vector3 _localScaleatStart;
	void Start () {
		_localScaleatStart = this.transform.localScale;
		speed = GameManager._manager._carSpeed;
		valToIncrease = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager._manager._carSpeed != 0)
		{

			// Above the target speed it drops 5 units per second. More than 1 below, it rises with
			// an acceleration that grows by 10 per second. Within 1 below, it snaps to the target
			// and resets the acceleration.
			if(GameManager._manager._carSpeed > speed)
				GameManager._manager._carSpeed -= Time.deltaTime * 5;
			else if(GameManager._manager._carSpeed < speed -1)
			{
				GameManager._manager._carSpeed += Time.deltaTime * valToIncrease ;
				valToIncrease +=Time.deltaTime * 10;
			}
			else{
				valToIncrease = 1;
				GameManager._manager._carSpeed = speed;
			}
			
			this.transform.Translate(Vector3.forward * GameManager._manager._carSpeed * Time.deltaTime);
			this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation,Quaternion.identity,Time.deltaTime *10);
			// The lerp factor uses speed, so a faster car recentres faster.
			this.transform.localPosition = Vector3.Lerp(this.transform.localPosition,new Vector3(0,this.transform.localPosition.y,this.transform.localPosition.z),Time.deltaTime*speed);
			this.transform.localScale = _localScaleatStart;
		}
	}
}
