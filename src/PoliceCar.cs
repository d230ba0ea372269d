/*
 * Registers itself in GameManager._manager._policeCars in Start, then drives forward at the shared
 * car speed. Once stopCar is set, it keeps the last speed it saw and brakes at 150 units per
 * second until that speed is no longer positive.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour {

	public float speed;
	public bool stopCar;
	float speedofCar;
	void Start () {
		GameManager._manager._policeCars.Add(this);
	}

	
	// Update is called once per frame
	void Update () {
		if(!stopCar)
		{
			this.transform.Translate(Vector3.forward * Time.deltaTime * GameManager._manager._carSpeed);
			speedofCar = GameManager._manager._carSpeed;
		}
		else{
			// For example, a last speed of 60 brings the car to a stop in 0.4 seconds.
			if(speedofCar > 0)
			{
				Debug.Log("CAlling Stop");
				speedofCar -= Time.deltaTime * 150;
				this.transform.Translate(Vector3.forward * Time.deltaTime * speedofCar);
			}
		}
	}
}
