using UnityEngine;

public class Bus : MonoBehaviour {

	public float _speed;
	// Use this for initialization
	void Start () {
		_player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	
	Transform _player;
	// Update is called once per frame
	void Update () {
		// Only a positive speed moves the bus, and only within 350 units of the player.
		if (_speed > 0) {
			if (Vector3.Distance(transform.position, _player.position) < 350f) {
				transform.Translate (transform.forward * _speed * Time.deltaTime);
			}
		}	
	}
}
