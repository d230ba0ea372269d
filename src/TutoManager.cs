/*
 * Runs the tutorial hand hint. SetTuto puts the car in its normal state, shows the hand texture
 * and loops an iTween move or scale for the given hint type. SetTutoOff reverses all of this and
 * restores normal time. A static reference set in OnEnable lets Tutorials triggers reach the
 * manager.
 */
using UnityEngine;

public class TutoManager : MonoBehaviour {
	public GameObject _handSymbol;
	public static TutoManager _tutoManager;
	private Vector3 pos;
	private Vector3 scale;
	private float hintDistance;
	void OnEnable()
	{
		// Keeps the first enabled instance as the shared reference.
		if(_tutoManager==null)
		{
			_tutoManager=this;
		}
	}
	void OnDisable()
	{
		if(_tutoManager!=null)
		{
			_tutoManager=null;
		}
	}
	// Use this for initialization
	void Start () {
		// Rest position and scale, read once; SetTutoOff puts the hand back to them.
		pos=_handSymbol.transform.position;
		scale=_handSymbol.transform.localScale;
		// Distance the hand travels from its rest position, so a left hint moves it from x 0.5 to
		// 0.3.
		hintDistance=0.2f;
	}
	
	public void SetTuto(TutoTypes _type)
	{
		CarController._carControl._state=CarController.CarState.normal;
		_handSymbol.guiTexture.enabled=true;
		if(_type==TutoTypes.forLeft)
		{
			// With ignoretimescale set, the hand keeps moving after Tutorials freezes
			// Time.timeScale at 0.
			iTween.MoveTo(_handSymbol.gameObject,iTween.Hash("x",pos.x-hintDistance,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop,"time",1f,"ignoretimescale",true));
		}
		if(_type==TutoTypes.forRight)
		{
			iTween.MoveTo(_handSymbol.gameObject,iTween.Hash("x",pos.x+hintDistance,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop,"time",1f,"ignoretimescale",true));
		}
		if(_type==TutoTypes.forJumpUp)
		{
			iTween.MoveTo(_handSymbol.gameObject,iTween.Hash("y",pos.y+hintDistance,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop,"time",1f,"ignoretimescale",true));
		}
		if(_type==TutoTypes.click)
		{
			iTween.ScaleTo(_handSymbol.gameObject,iTween.Hash("x",-0.02,"y",-0.02f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop,"time",1f,"ignoretimescale",true));
		}
	}
	
	
	public void SetTutoOff()
	{
		CarController._carControl._state=CarController.CarState.animating;	
		CarController._carControl.tutoLeftisPlaying=false;
		CarController._carControl.tutoRightisPlaying=false;
		CarController._carControl.tutoJumpisPlaying=false;
		Time.timeScale=1;
		_handSymbol.guiTexture.enabled=false;
		_handSymbol.transform.position=pos;
		_handSymbol.transform.localScale=scale;
		iTween.Stop(_handSymbol.gameObject);
	}
}
