// Stand-in for the DaldaLor ad SDK's manager: reads the config through DaldaLorReadXML and prints the ads it would show.
using UnityEngine;

public enum GameState { LEVEL_FAIL }

public class DaldaLorAdsManager : DaldaLorReadXML {
	public static DaldaLorAdsManager Instance;

	void Awake()
	{
		if (Instance != null && Instance != this)
			Destroy(Instance.gameObject);
		Instance = this;
		DontDestroyOnLoad(gameObject);
		GetAdDetails();
	}

	void Start()
	{
		StartCoroutine(LoadXMLData());
	}

	public void ShowAd(GameState state)
	{
		Debug.Log("DaldaLorAdsManager: would show the " + state + " ad");
	}

	public void HideGplus()
	{
		Debug.Log("DaldaLorAdsManager: the sign-in button hides");
	}
}
