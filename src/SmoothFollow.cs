using UnityEngine;

/// <summary>
/// An empty script with no behaviour.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
