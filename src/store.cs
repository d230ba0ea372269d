/*
 * Starts a purchase when a tap lands on one of six store buttons. Each button is mapped to the
 * allSkus entry at its own position, from b1 at index 0 to b6 at index 5.
 */
using UnityEngine;

public class store : MonoBehaviour {
	public GUITexture b1;
	public GUITexture b2;
	public GUITexture b3;
	public GUITexture b4;
	public GUITexture b5;
	public GUITexture b6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A tap is read only on the frame the primary button is pressed.
		if(Input.GetMouseButtonDown(0))
		{
			// The checks are independent, so a tap inside overlapping buttons starts one purchase
			// for each button hit.
			if(b1.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b1");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);
			}
			if(b2.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b2");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[1]);
			}
			if(b3.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b3");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[2]);
			}
			if(b4.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b4");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[3]);
			}
			if(b5.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b5");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[4]);
			}
			if(b6.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("b6");
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[5]);
			}
		}
	}
}
