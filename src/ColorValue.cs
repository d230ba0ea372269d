/*
 * Builds a color from three ColorValues channels and applies it every frame to the main camera
 * background, or to a GUIText when one is assigned. Only red animates, ping-ponging while blinkRed
 * is set.
 */
using UnityEngine;
using System;


[System.Serializable]
public class ColorValues {
	
	public float colorVal=0.0f;
	public colorName _color;
	public float colorMax=1.0f;
	public float speed=3.0f;
}

public class ColorValue : MonoBehaviour {

	private Vector3 _startPos;
	public ColorValues _red;
	public ColorValues _blue;
	public ColorValues _green;
	
	public bool blinkBlue;
	public bool blinkRed;
	public bool blinkGreen;
	
	private bool swapBlue=false;
	private bool swapRed=false;
	private bool swapGreen=false;
	
	public GUIText _textTarget;
	// Use this for initialization
	void Start () {
		_startPos =transform.position;
	}
	// Update is called once per frame
	void Update () {
		BlinkBackGround();
		if (blinkRed) {
			// PingPong over Time.time/speed: with speed 3 and max 1, red rises from 0 to 1 over 3
			// s, then falls back.
			_red.colorVal = Mathf.PingPong(Time.time/_red.speed,_red.colorMax);
		}
	}
	
	void BlinkBackGround () {
		if (_textTarget == null) {
			Camera.main.backgroundColor = new Color(_red.colorVal,_green.colorVal,_blue.colorVal);
		} else {
			_textTarget.color = new Color(_red.colorVal,_green.colorVal,_blue.colorVal);
		}
	}
}
