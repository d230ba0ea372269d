/*
 * Spins the object about its own vertical axis at speed degrees per second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour {

	public float speed;
	void Start()
	{
	}
	void Update()
	{

		transform.RotateAround(transform.position, Vector3.up, Time.deltaTime * speed);
	}

}
