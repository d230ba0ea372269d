using UnityEngine;

/// <summary>
/// Sends the name of the GUI element under each press to ClickEventManager. Presses are ignored
/// while clickedNow is set, until AfterClick clears it after the 0.5 s page animation.
/// </summary>
public class GUIClickEvent : MonoBehaviour {
	public bool clickedNow;
	
	void Update () {
		if (Input.GetMouseButtonDown(0) && !clickedNow) {
			GUIElement element = Camera.main.GetComponent<GUILayer>().HitTest(Input.mousePosition);
			ClickEventManager.CheckGUIClick(element != null ? element.name : null);
		}
	}
	public void AfterClick() {
		Invoke("ClearClick",0.5f);
	}
	void ClearClick() {
		clickedNow =false;
	}
}
