using UnityEngine;

public class rateus : MonoBehaviour {
	public GUITexture rateuz;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			// GetScreenRect and mousePosition are both in screen pixels.
			if(rateuz.GetScreenRect().Contains(Input.mousePosition))
			{
				print("rateus");
				Application.OpenURL("market://details?id=com.example.carstuntgame");
			}
		}
	}
}
