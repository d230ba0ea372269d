/*
 * A tutorial trigger that, when the player enters, flags the matching CarController hint, slows
 * time and asks TutoManager to show the hint.
 */
using UnityEngine;

public class Tutorials : MonoBehaviour {
	public TutoTypes _type;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void SetTuto()
	{
	}
	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.tag=="Player")
		{
			if(_type==TutoTypes.forLeft)
			{
				CarController._carControl.tutoLeftisPlaying=true;
			}
			if(_type==TutoTypes.forRight)
			{
				CarController._carControl.tutoRightisPlaying=true;
			}
			if(_type==TutoTypes.forJumpUp)
			{
				CarController._carControl.tutoJumpisPlaying=true;
			}
			// Invoke counts scaled time, so at a 0.2 scale the 0.2 s delay lasts about one real
			// second.
			Invoke("StopTime",0.2f);
			Time.timeScale=0.2f;
			TutoManager._tutoManager.SetTuto(_type);
		}
	}
	private void StopTime()
	{
		// Time freezes only if the hint is still showing, which means SetTutoOff has not run yet.
		if(TutoManager._tutoManager._handSymbol.guiTexture.enabled==true)
		{
			Time.timeScale=0;
		}
	}
}
