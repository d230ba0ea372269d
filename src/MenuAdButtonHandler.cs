/*
 * Each frame, unless a more-games or exit screen is showing, casts a ray from the first touch. On
 * a press it calls LoadMarketURL when the ad is hit, or it hides its own object and calls
 * CloseMenuAd when the close button is hit.
 */
using UnityEngine;

public class MenuAdButtonHandler : MonoBehaviour {

	public Camera MainCamera;
	public GameObject MenuAd,CloseButton;
	private Ray ray;
	private RaycastHit hit;
	private Vector3 touchPosition;


	void Start () {
		if(!MainCamera)
			MainCamera = Camera.main;
	}
	
	void Update ()
	{
		if (DaldaLorAdsManager.Instance.IsMoreGamesShowing || DaldaLorAdsManager.Instance.IsExitShowing)
			return;
		if(Input.touchCount > 0)
		{
			touchPosition = Input.GetTouch(0).position;
			ray = MainCamera.ScreenPointToRay (touchPosition);
			if(Physics.Raycast(ray,out hit))
			{
				// The position comes from the touch but the press test uses mouse button 0, so a
				// hit counts only on the frame that reports a new press.
				if(Input.GetMouseButtonDown(0))
				{
					if(hit.collider.gameObject==MenuAd)
					{
						BribeviaDebug.Log("MenuAd Clicked");
						DaldaLorAdsManager.Instance.LoadMarketURL();
						return;
					}

					if(hit.collider.gameObject==CloseButton)
					{
						BribeviaDebug.Log("Closed Menu Ad");
						gameObject.SetActive(false);
						DaldaLorAdsManager.Instance.CloseMenuAd();
					}
				}
			}
		}
	}
}
