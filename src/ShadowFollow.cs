using UnityEngine;

/// <summary>
/// Keeps a shadow at a fixed offset from its target and turns it only with the target's yaw.
/// </summary>
public class ShadowFollow : MonoBehaviour {
	public Transform _target;
	public float y;
	public float x;
	public float z;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.position = _target.transform.position + new Vector3(x, y,z);
		transform.localEulerAngles = new Vector3(0, _target.localEulerAngles.y, 0);
	}
}
