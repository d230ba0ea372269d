using UnityEngine;

/// <summary>
/// Copies the size and text of another GUIText whenever it is enabled.
/// </summary>
public class OnEnableSetScore : MonoBehaviour {

	public GUIText target;
	void OnEnable()
	{
		this.guiText.fontSize = target.fontSize;
		this.guiText.text = target.text;
	}
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
