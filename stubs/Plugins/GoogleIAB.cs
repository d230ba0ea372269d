// Stand-in for Google Play in-app billing (GoogleIAB): every purchase answers unpaid.
using UnityEngine;

public static class GoogleIAB {
	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchase of " + sku + " refused (billing answers unpaid)");
	}
}
