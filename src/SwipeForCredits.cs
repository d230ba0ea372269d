/*
 * Scrolls the credits vertically while the static flag moveCredits is true. Untouched, they drift
 * up; a vertical touch or mouse drag moves them. The target height is clamped to _min.._max, and
 * the object eases toward it. When moveCredits is false, the target and the object's y reset to 0;
 * OnDisable parks the object at y -0.5.
 */
using UnityEngine;

public class SwipeForCredits : MonoBehaviour {

	GameObject _target;
	public float _min;
	public float _max;
	Vector3 _targetVal;
	public static bool moveCredits;
	// Use this for initialization
	void Start () {
		_target = this.gameObject;
		_targetVal = this.transform.position;
		// Scrolling starts from _min.
		_targetVal.y = _min;
	}
	void OnDisable()
	{
		_targetVal.y = 0;
		this.transform.position = new Vector3(this.transform.position.x,-0.5f,this.transform.position.z);
	}
	// Update is called once per frame
	void Update () {
		if(moveCredits)
		{
			
			if(StaticVariables.forMobile)
			{
				
				if(Input.touchCount == 0)
				{
					// With no touch the credits drift upward at Time.deltaTime/4, which is 0.25
					// units per second.
					_targetVal.y += (Time.deltaTime/4);

				}
				else
				foreach( Touch touch in Input.touches) 
				{
					if( touch.phase == TouchPhase.Began ) {
					}
					else if( touch.phase == TouchPhase.Moved ) {

						// Each moving touch adds its vertical drag, so two moving fingers add
						// together.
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
				else{
					_targetVal.y += (Time.deltaTime/4);
				}
				if( Input.GetMouseButtonUp (0)) {
				}
				
			}
		_targetVal.y = Mathf.Clamp(_targetVal.y,_min,_max);
		
		// Clamp returns _max exactly, so this wraps back to 0 only when _max is 4 and the target
		// reaches it.
		if(_targetVal.y == 4)
		{
			_targetVal.y = 0;		
			this.transform.position = new Vector3(this.transform.position.x,0,this.transform.position.z);
		}

			// Eases the object toward the target with a factor of 2*deltaTime instead of jumping
			// there.
			this.transform.position = Vector3.Lerp(this.transform.position,_targetVal,Time.deltaTime *2);

		}else{
			if(_targetVal.y != 0)
				_targetVal.y = 0;
			this.transform.position = new Vector3(this.transform.position.x,0,this.transform.position.z);
		}
	}
}
