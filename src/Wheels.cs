using UnityEngine;

public class Wheels : MonoBehaviour {
	
public float speed; //specify your value as a field in the inspector


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// Turns by speed each frame, so the spin follows frame rate.
	transform.RotateAround(transform.position,transform.right,speed);
	}
}
