using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Turns -3 degrees about z each frame, tied to frame rate.
	transform.Rotate(0,0,-3);
	}
}
