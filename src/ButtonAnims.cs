using UnityEngine;

/// <summary>
/// A page: slides every MoveUIBase element under it in or out together.
/// </summary>
public class ButtonAnims : MonoBehaviour {
	
	public void CallAllAnims() {
		foreach (MoveUIBase element in GetComponentsInChildren<MoveUIBase>()) {
			element.CallStart();
		}
	}
	public void ReverseAll() {
		foreach (MoveUIBase element in GetComponentsInChildren<MoveUIBase>()) {
			element.Reverse();
		}
	}
}
