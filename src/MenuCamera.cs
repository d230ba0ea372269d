using UnityEngine;

/// <summary>
/// Garage camera. A drag orbits it around the target, with a spin that decays after release. Before
/// orbiting starts, LateUpdate makes it follow the target.
/// </summary>
public class MenuCamera : MonoBehaviour
{
    public float smooth = 0.03f;						//the smoothness of the camera transition
	public float distance = 5;							//the distance of the transform from the camera

	public Transform target;							//the target the camera needs to follow
	float yVelocity = 0.0f;
	Vector3 initialPos = Vector3.zero;
	float response= 2;
	 
    float tapStartTime;
    float tapEndTime;
    bool isTap;
    public float speed;

    public float yOffset;
    public float yOffset1;

    bool _rotateAround;
    bool isSingleTouchEnabled;

    float xDiff;
    float yDiff;
    float xOffset;
    float touchRightLimit;
    float touchLeftLimit;
    Transform _tempTransform;
	// Use this for initialization
    void Start()
    {
        touchLeftLimit = 0;
        touchRightLimit = Screen.width ;
        Invoke("StartOrbit",2);		
	}
    void StartOrbit(){
        _rotateAround = true;
    }
    void MoveTheCamera(){

        // Queues half a turn of spin, which Update applies and halves each frame.
        xOffset -= 180;
    }
    void Update(){
        
        Vector3 _temp = transform.localEulerAngles;
        // Keeps the camera's pitch between 0 and 50 degrees.
        _temp.x = Mathf.Clamp(_temp.x,0,50);
        transform.localEulerAngles = _temp;
        if(_rotateAround){
            transform.RotateAround(target.transform.position,Vector3.up,xOffset * 10f * Time.deltaTime);
            // Vertical drags only tilt the camera further while the pitch is between 5 and 30
            // degrees.
            if (yOffset1 < 0){
                if (transform.localEulerAngles.x < 30){
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10f * Time.deltaTime);
                }
            }else if (yOffset1 > 0){
                if (transform.localEulerAngles.x > 5){
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10f * Time.deltaTime);
                }
            }

            // Drags count only while the garage allows camera effects. This needs
            // GarageUIController._garageUi to be set.
            if(Input.GetMouseButton(0) && GarageUIController._garageUi.cameraEffectCanPlay == true)
            {
                if (Input.mousePosition.x > touchLeftLimit && Input.mousePosition.x < touchRightLimit)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        initialPos = Input.mousePosition;
                        isSingleTouchEnabled = true;

                    }

                    if (Input.GetMouseButtonUp(0) && isSingleTouchEnabled)
                    {
                        isSingleTouchEnabled = false;
                    }
                }
                else
                {
                    isSingleTouchEnabled = false;
                }
            }
            else
                isSingleTouchEnabled = false;
        }  
        if(Input.GetMouseButtonDown(0) && GarageUIController._garageUi.cameraEffectCanPlay == true && GarageClick.touched == true && SwipeScript.canControl == false){
            isTap = true;
            tapStartTime = Time.time;
        }
        if(Input.GetMouseButtonUp(0) && isTap){
                GarageClick.touched = false;
                isTap = false;
                tapEndTime = Time.time;
                if(tapEndTime - tapStartTime < 0.2f){
                }                
        }
        if(isSingleTouchEnabled && GarageUIController._garageUi.cameraEffectCanPlay == true)
        {
            xDiff = Input.mousePosition.x - initialPos.x;
            yDiff = Input.mousePosition.y - initialPos.y;

            // Resetting the start point makes each diff a per-frame delta. With response 2, a 10
            // px move gives xOffset = 20.
            initialPos = Input.mousePosition;

            if (Mathf.Abs(xDiff) > .01f)
                xOffset = xDiff * response;

            if (Mathf.Abs(yDiff) > .01f)
                yOffset1 = yDiff * response;
            yOffset1 = Mathf.Clamp(yOffset1,-10,10);
        }
        
        // Halving each frame makes the spin die out: 20, 10, 5, and so on.
        xOffset *= .5f;
        yOffset1 *= .5f;
    }
    void LateUpdate(){
        // The follow logic runs only during the first 2 s, until StartOrbit enables orbiting.
        if(!_rotateAround){
            //	the new z(angle) is the result of a smooth tranition from the local z(angle) position to the target z(angle) transition
            float angle = Mathf.SmoothDampAngle(transform.localEulerAngles.z, target.localEulerAngles.z, ref yVelocity, smooth);

            //	the desired position of the camera in the world space it needs to move to, to follow the target
            Vector3 desiredPosition = target.position;
            // Places the camera yOffset up and distance behind the target, rotated by the smoothed
            // z angle.
            desiredPosition += Quaternion.Euler(0f, 0f, angle) * new Vector3(0f, yOffset, -distance);

            //	assigning the the local position moving towards to where the target is.
            transform.position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * speed * 10f);

            transform.LookAt(target);

        }
    }
}
