using UnityEngine;

public class unlck : MonoBehaviour {
	public GUITexture unlckallcrz;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(unlckallcrz.GetScreenRect().Contains(Input.mousePosition))
			{
				print("unlckallcrz");
				// Buys allSkus[6]; store uses 0 to 5, unlckalllevels uses 7.
				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[6]);
			}
		}
	}
}
