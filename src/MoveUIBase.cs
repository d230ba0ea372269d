using UnityEngine;

/// <summary>
/// Slides one GUI element with iTween between its on-screen and off-screen places.
/// </summary>
public class MoveUIBase : MonoBehaviour {
	public Vector3 onScreenPos;
	public Vector3 offScreenPos;
	public float time =0.5f;
	public iTween.EaseType effectType =iTween.EaseType.easeOutBack;
	
	public void CallStart() {
		iTween.MoveTo(gameObject,iTween.Hash("x",onScreenPos.x,"y",onScreenPos.y,"time",time,"easeType",effectType));
	}
	public void Reverse() {
		iTween.MoveTo(gameObject,iTween.Hash("x",offScreenPos.x,"y",offScreenPos.y,"time",time,"easeType",effectType));
	}
}
