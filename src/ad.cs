/*
 * Shows the level-fail ad 0.7 seconds after start, then calls HideGplus.
 */
using UnityEngine;

public class ad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("ShowAd",0.7f);
	}
	
	private void ShowAd()
	{
		DaldaLorAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		DaldaLorAdsManager.Instance.HideGplus();
	}
}
