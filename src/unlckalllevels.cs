using UnityEngine;

public class unlckalllevels : MonoBehaviour {
	public GUITexture alllevels;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(alllevels.GetScreenRect().Contains(Input.mousePosition))
			{
				print("alllevels");
				// Buys allSkus[7], so allSkus needs at least eight entries.
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[7]);
			}
		}
	}
}
