/*
 * Swaps the GUITexture between _play[0] and _play[1] about once a second; any texture other than
 * _play[0] switches to _play[0].
 */
using UnityEngine;

public class PlayButtonGlow : MonoBehaviour {

	float startTime;
	public Texture[] _play;
	public GUITexture _targetTexture;
	void Start()
	{
		startTime = Time.time;
	}
	void Update () {
		if(Time.time > startTime + 1)
		{
			if(_targetTexture.texture == _play[0])
				_targetTexture.texture = _play[1];
			else
				_targetTexture.texture = _play[0];
			// Restarts the one-second timer from the moment of the swap.
			startTime = Time.time;

		}
		
	}
}
