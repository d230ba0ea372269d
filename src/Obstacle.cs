/*
 * Trigger handler that does nothing on contact.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	void OnTriggerEnter(Collider _obj)
	{
	}
}
