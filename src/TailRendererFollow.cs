/*
 * Each frame, places the object at the target plus 0.5 up and 37 along world z.
 */
using UnityEngine;

public class TailRendererFollow : MonoBehaviour {
	public GameObject target;

	void Start () {
	
	}

	void Update () {

		transform.position = target.transform.position + new Vector3(0,0.5f,37);
	
	}
}
