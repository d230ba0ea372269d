/*
 * When an object tagged Player enters the trigger, reparents the object that carries MoveObject
 * under this transform's first child. Start also adds an empty GameObject as a child.
 */
using UnityEngine;

public class Rotater : MonoBehaviour {
	GameObject _new;
	public bool changePos;
	// Use this for initialization
	void Start () {
		_new = new GameObject();
		
		_new.transform.parent = this.transform;
		
	}
	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.transform.tag == "Player")
		{
			// Needs a MoveObject on the collider or one of its parents, and at least one child
			// under this transform.
			_obj.GetComponentInParent<MoveObject>().transform.parent = transform.GetChild(0).transform;

		}
	}
}
