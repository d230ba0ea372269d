using UnityEngine;

public class noads : MonoBehaviour {
	public GUITexture noadz;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(noadz.GetScreenRect().Contains(Input.mousePosition))
			{
				print("noads");
				// Buys allSkus[0], the same product as the store's first button.
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);
			}
		}
	}
}
