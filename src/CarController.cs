/*
 * Drives a car that sits under a moving parent. It eases its local position toward a target lane
 * (x of -7, 0 or 7) and height, damps pitch and yaw smoothly, and sets roll directly for barrel
 * rolls. Each frame Update probes both sides with linecasts, which gate LeftMove and RightMove,
 * and casts a ray forward that can trigger a crash through GameManager. Update also drains
 * boostValue and switches the boost effects off once it reaches zero. JumpCar, UpSwipe and the
 * timed callbacks (LevelOut, Land, ClearYaw, ClearUpSwipe, EndCameraPushBack) share the flying,
 * upSwiped and rotation fields, so their timing decides how a jump plays out.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour {
	/// <summary>
	/// Taken by OnEnable only when empty; OnDisable nulls it without checking which instance it
	/// holds.
	/// </summary>
	public static CarController _carControl;
	/// <summary>
	/// True from JumpCar until Land finishes; while true, Update stops forcing the target height
	/// and pitch back to zero.
	/// </summary>
	private bool flying = false;
	
	public GameObject _camera;
	public GameObject leftTarget;
	public GameObject rightTarget;
	
	public GameObject leftParticle;
	public GameObject rightParticle;
	public enum CarState{flying,normal,gotHit,boost,animating};
	public CarState _state;
	
	/// <summary>
	/// Local-space goal the car lerps toward: x is the lane (-7, 0 or 7), y the height (0, 10 or
	/// 15), and z is forced to 0 every frame.
	/// </summary>
	private Vector3 _targetPos=Vector3.zero;
	private Vector3 _targetRot;
	
	private float heightDiff;
	
	public bool rotateLeft,rotateRight;
	/// <summary>
	/// Refreshed every frame by linecasts; a blocked side makes the matching LeftMove or RightMove
	/// return early.
	/// </summary>
	public bool leftSideBlocked,rightSideBlocked;
	public bool upSwiped;
	public float heightDis;
	
	private float refX;
	private float refY;
	private float refZ;
	/// <summary>
	/// targetRotationZ is written straight into the roll angle without damping, so the roll follows
	/// the per-frame increments exactly.
	/// </summary>
	private float targetRotationX=0.0f;
	private float targetRotationY=0.0f;
	private float targetRotationZ=0.0f;
	/// <summary>
	/// SmoothDamp time for pitch: JumpCar sets 0.01 s so the nose lifts almost at once, and
	/// LevelOut restores 0.5 s.
	/// </summary>
	private float rotationTime=0.5f;
	
	private float startXVal;
	
	/// <summary>
	/// Counts down by 20 per second in Update, and BoostToTheCar only fires while it is above zero;
	/// a value of 40 lasts 2 s.
	/// </summary>
	public float boostValue=0.0f;
	
	public bool tutoLeftisPlaying,tutoRightisPlaying,tutoJumpisPlaying;
	
	void OnEnable() {
		if (_carControl == null) {
			_carControl = this;
		}
	}
	void OnDisable() {		
		if (_carControl != null) {
			_carControl = null;
		}
	}
	
	/// <summary>
	/// Working copy of the local Euler angles, seeded in Start. Update damps x and y on it and
	/// overwrites z before assigning it back.
	/// </summary>
	Vector3 tempAngle;
	// Use this for initialization
	void Start () {
		tempAngle = transform.localEulerAngles;
	}
	
	bool moveCameraBack = false;
	
	
	// Update is called once per frame
	void Update () {
		// The mask is built from the Obstacle layer index, so only colliders on that layer count
		// between the car and each side marker.
		leftSideBlocked= Physics.Linecast(transform.position,leftTarget.transform.position,1 << LayerMask.NameToLayer("Obstacle"));
		rightSideBlocked= Physics.Linecast(transform.position,rightTarget.transform.position,1 << LayerMask.NameToLayer("Obstacle"));
		
		
		// After a landing, the camera is pushed out past 25 at 50 units/s for the 0.5 s until
		// EndCameraPushBack. It then eases back at 10 units/s and is clamped to 25.
		if (moveCameraBack) {
			if (GameManager._manager._cameraFollow.distance <=25.0f) {
				GameManager._manager._cameraFollow.distance +=1.0f*Time.deltaTime*50.0f;
			}
		} else {
			if (GameManager._manager._cameraFollow.distance >25.0f) {
				GameManager._manager._cameraFollow.distance -=1.0f*Time.deltaTime*10.0f;
			} else {
				GameManager._manager._cameraFollow.distance =25.0f;
			}
		}
		
		
		// The roll adds 360 degrees per second, so a full turn takes about 1 s. Past 360 the angle
		// resets to 0, which is the same orientation, and the flag clears.
		if (rotateLeft) {
			if (targetRotationZ<360.0f) {
				targetRotationZ +=360.0f*Time.deltaTime;
			} else {
				targetRotationZ =0.0f;
				rotateLeft =false;
			}
		}
		if (rotateRight) {
			if (targetRotationZ>-360.0f) {
				targetRotationZ -=360.0f*Time.deltaTime;
			} else {				
				targetRotationZ =0.0f;
				rotateRight =false;
			}
		}
		
		RaycastHit hit;
		// A 15-unit forward ray. Hitting an Obstacle-tagged object retags it so the crash fires
		// only once, then it slows time to 0.2, stops the car, spawns the blast as a child and
		// calls GameFail.
		if (Physics.Raycast(transform.position,transform.forward,out hit,15.0f)) {
			if (hit.transform.tag=="Obstacle") {
				hit.transform.tag="Untagged";
				print("crash with less time");
				GameManager._manager.crashSnd.Play();
				Time.timeScale =0.2f;
				GameManager._manager._carSpeed =0.0f;
				GameManager._manager.introCam[3].SetActive(true);
				GameObject _blast = Instantiate(GameManager._manager._blastParticle,transform.position+new Vector3(0.0f,1.0f,10.0f),Quaternion.identity) as GameObject;
				_blast.transform.parent=transform;
				GameManager._manager.GameFail();
			}
		}
		// Position and rotation only update while there is something below the car and time is not
		// frozen at scale 0.
		if (Physics.Raycast(transform.position,Vector3.down,out hit)&&Time.timeScale!=0.0f) {
			
			// On the ground, the target height and pitch snap back to 0; while flying, JumpCar's
			// targets are kept.
			if (!flying) {
				if (_targetPos.y !=0.0f) {
					_targetPos.y =0.0f;
				}
				targetRotationX =0.0f;
			} else {
				
			}
			_targetPos.z=0.0f;
			// A factor of 5*deltaTime closes about 8% of the remaining gap per frame at 60 fps
			// (5/60 ≈ 0.083).
			transform.localPosition = Vector3.Lerp (transform.localPosition,_targetPos,Time.deltaTime*5.0f);	
			tempAngle.x = Mathf.SmoothDampAngle(tempAngle.x,targetRotationX,ref refX,rotationTime);
			// Yaw damps in 0.05 s, so the ±18 lean from a lane move shows within the 0.2 s before
			// ClearYaw resets it.
			tempAngle.y = Mathf.SmoothDampAngle(tempAngle.y,targetRotationY,ref refY,0.05f);
			tempAngle.z =targetRotationZ;
			transform.localEulerAngles = tempAngle;
			
		}
		// Once the charge is spent, the else branch runs every frame: it hides the effects, ends
		// the camera's goFar, clamps the value to 0 and drops boost state to normal.
		if (boostValue >0.0f) {
			boostValue -=Time.deltaTime*20.0f;
		} else {
			if (leftParticle.activeInHierarchy) {
				leftParticle.SetActive(false);
			}
			if (rightParticle.activeInHierarchy) {
				rightParticle.SetActive(false);
			}
			if (GameManager._manager._tailRenderParent.activeInHierarchy) {
				GameManager._manager._tailRenderParent.SetActive(false);
			}
			GameManager._manager._cameraFollow.goFar=false;
			boostValue=0.0f;
			if (_state ==CarState.boost) {
				_state=CarState.normal;
			}
		}
	}
	
	public void LeftMove() {
		if (_state==CarState.animating  || leftSideBlocked||tutoRightisPlaying||tutoJumpisPlaying) {
			return;
		}
		// Lane step: the centre goes to -7, the far left stays put, and any other x (the right
		// lane at 7) returns to the centre.
		if (_targetPos.x ==0.0f) {
			_targetPos.x=-7;
		} else {
			if (_targetPos.x ==-7.0f) {
				
			} else {
				_targetPos.x=0;
			}
			
		}
		// Brief yaw toward the move, cleared by ClearYaw after 0.2 s.
		if (_state==CarState.normal || _state==CarState.boost) {
			targetRotationY =-18;
		}
		// A sideways move while flying adds a barrel roll and counts as an up swipe, which can
		// stretch the flight in Land.
		if (_state==CarState.flying) {
			rotateLeft =true;
			UpSwipe();
		}
		Invoke("ClearYaw",0.2f);
		
		if (tutoLeftisPlaying) {
			TutoManager._tutoManager.SetTutoOff();
		}
	}
	public void BoostToTheCar() {
		// Boost starts only from a non-boost state with charge left; it adds 100 to the car speed
		// and turns on the particles, the trail and the far camera.
		if (_state !=CarState.boost) {
			if (boostValue >0.0f) {
				GameManager._manager._carSpeed +=100f;
				
				if (!leftParticle.activeInHierarchy) {
					leftParticle.SetActive(true);
				}
				if (!rightParticle.activeInHierarchy) {
					rightParticle.SetActive(true);
				}
				if (!GameManager._manager._tailRenderParent.activeInHierarchy) {
					GameManager._manager._tailRenderParent.SetActive(true);
				}
				_state =CarState.boost;
				GameManager._manager._cameraFollow.goFar=true;
			}
		}
	}
	public void RightMove() {
		if (_state==CarState.animating  || rightSideBlocked||tutoLeftisPlaying||tutoJumpisPlaying) {
			return;
		}
		// Mirror of LeftMove: the centre goes to 7, 7 stays put, and any other x returns to the
		// centre.
		if (_targetPos.x ==0.0f) {
			_targetPos.x=7;
		} else {
			if (_targetPos.x ==7.0f) {
				
			} else {
				_targetPos.x=0;
			}
		}
		if (_state==CarState.normal || _state==CarState.boost) {
			targetRotationY =18;
		}
		
		if (_state==CarState.flying) {
			rotateRight =true;
			UpSwipe();
		}
		
		Invoke("ClearYaw",0.2f);
		
		if (tutoRightisPlaying) {
			TutoManager._tutoManager.SetTutoOff();
		}
	}
	/// <summary>
	/// Height is 15 after an up swipe in the last second, else 10. LevelOut levels the nose and
	/// restores normal state after 0.5 s. Land lands the car after 1 s, or 1.5 s if upSwiped is
	/// still set then.
	/// </summary>
	public void JumpCar() {
		flying =true;
		targetRotationX =-20;
		rotationTime =0.01f;
		if (upSwiped) {
			_targetPos.y=15;
		} else {
			_targetPos.y=10;
		}
		_state =CarState.flying;
		// Started by name through the string overload, which passes 1.0 as the time argument.
		StartCoroutine("Land",1.0f);
		Invoke("LevelOut",0.5f);
	}
	public void UpSwipe() {
		upSwiped =true;
		// Each call schedules its own ClearUpSwipe, so an earlier swipe's timer can clear the flag
		// less than 1 s after a later swipe.
		Invoke("ClearUpSwipe",1.0f);
		if (tutoJumpisPlaying) {
			TutoManager._tutoManager.SetTutoOff();
		}
	}
	void ClearUpSwipe() {
		upSwiped =false;
	}

	/// <summary>
	/// Sets state to normal while flying is still true, so lane moves from here on lean with yaw
	/// instead of rolling.
	/// </summary>
	void LevelOut() {
		rotationTime =0.5f;
		targetRotationX =0;
		_state =CarState.normal;
	}
	IEnumerator Land(float time) {
		yield return new WaitForSeconds (time);
		// If upSwiped is still set at 1 s, it waits another 0.5 s, so the car lands 1.5 s after
		// the jump.
		if (!upSwiped) {
			flying =false;
		} else {
			yield return new WaitForSeconds(time/2);
			flying =false;
		}
		moveCameraBack =true;
		Invoke("EndCameraPushBack",0.5f);
	}
	void ClearYaw() {
		targetRotationY =0.0f;
	}
	void EndCameraPushBack() {
		moveCameraBack =false;
	}
}
