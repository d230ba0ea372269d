// Stand-in for the DaldaLor in-app products holder: the product ids, kept across levels.
using UnityEngine;

public class DaldaLorInApps : MonoBehaviour {
	public static DaldaLorInApps Instance;
	public string[] allSkus;

	void Awake()
	{
		if (Instance != null && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
