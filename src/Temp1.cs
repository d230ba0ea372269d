using UnityEngine;

/// <summary>
/// Moves forward one unit every frame while x is between -1 and 1, so speed depends on frame rate.
/// </summary>
public class Temp1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x > -1)
		if(transform.position.x < 1)
		{
		transform.position = new Vector3(transform.position.x, transform.position.y, 1 + transform.position.z);
		}
	}
}
