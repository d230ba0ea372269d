/*
 * Moves a background car forward each frame while no collider lies within 5 units ahead along
 * world +z and the player is within 350 units. HitOnBackSide gives the car a new speed, and
 * HitOnSide stops it and knocks it with an impulse. Both set gotHit and disable all three
 * colliders, and gotHit makes later movement slow down and spin.
 */
using UnityEngine;

public class BackGroundCars : MonoBehaviour {

	public float speed;
	public Collider _leftColl;
	public Collider _rightColl;
	public Collider _backColl;
	public MeshRenderer _mat;
	public Color _color;

	// Use this for initialization
	void Start () {
		if (_mat != null) {
			_mat.materials[1].color = _color;
		}
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		
	}

	Transform _player;
	// Update is called once per frame
	bool gotHit;
	void Update () {

		RaycastHit _hit;
		if (!Physics.Raycast(transform.position, Vector3.forward, out _hit, 5.0f)) {
			if (speed > 0f && Vector3.Distance(transform.position, _player.position) < 350f) {
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				if (gotHit) {
					// Speed drops by 500 per second. At 60 fps a speed of 20 loses about 8.3 per
					// frame, so after three frames it is no longer above zero and the car stops.
					speed -= Time.deltaTime * 500f;				
					transform.RotateAround(transform.position, Vector3.up ,Time.deltaTime*30f);
				}
			}
		}
	
	}



	void HitOnBackSide(float val)
	{
		speed = val;
		gotHit = true;
		_rightColl.enabled = false;
		_leftColl.enabled = false;
		_backColl.enabled = false;
	}

	void HitOnSide(float val)
	{
		gotHit = true;
		_rightColl.enabled = false;
		_leftColl.enabled = false;
		_backColl.enabled = false;
		speed = 0f;
		if (rigidbody == null) {
			gameObject.AddComponent<Rigidbody>();			
		}
		rigidbody.AddForceAtPosition (new Vector3 (20, 15, 50), transform.position - new Vector3 (val, 0, 0),ForceMode.Impulse);
	}

}
