/*
 * Same drag scrolling as the credits but with no drift, gated by the static flag canControl. The
 * flag is cleared on every enable, so something else must set it. Drags move the target height
 * within _min.._max and the object eases toward it. When control is off, the target resets to 0
 * and the object is left where it is.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {

	GameObject _target;
	public float _min;
	public float _max;
	Vector3 _targetVal;

	/// <summary>
	/// Static, so it is shared by every instance; enabling any one of them turns control off for
	/// all.
	/// </summary>
	public static bool canControl;
	// Use this for initialization
	void Start () {
		_target = this.gameObject;
		_targetVal = this.transform.position;
		_targetVal.y = _min;
	}
	void OnEnable()
	{
		canControl = false;
	}
	void OnDisable()
	{
		_targetVal.y = 0;
		this.transform.position = new Vector3(this.transform.position.x,-0.5f,this.transform.position.z);
	}
	// Update is called once per frame
	void Update () {
		if(canControl)
		{
			if(StaticVariables.forMobile)
			{
				
				foreach( Touch touch in Input.touches) 
				{
					if( touch.phase == TouchPhase.Began ) {
					}
					else if( touch.phase == TouchPhase.Moved ) {
						
							// Moving touches add together, scaled by the drag distance and the
							// frame time.
							_targetVal.y +=  touch.deltaPosition.y * Time.deltaTime * 1;

					}
					else if( touch.phase == TouchPhase.Ended ) {
						
						
					}
				}
				
				
			}else{
				
				
				if( Input.GetMouseButtonDown (0)) {
				}
				if( Input.GetMouseButton (0)) {
					
					_targetVal.y +=  Input.GetAxis("Mouse Y") * Time.deltaTime * 1;

				}
				if( Input.GetMouseButtonUp (0)) {
				}
				
			}
			_targetVal.y = Mathf.Clamp(_targetVal.y,_min,_max);
			this.transform.position = Vector3.Lerp(this.transform.position,_targetVal,Time.deltaTime *2);
		}
		else{
		
			if(_targetVal.y != 0)
				_targetVal.y = 0;

			// Unlike the credits, the position is not reset here.
			return ;
		}
	}
}
