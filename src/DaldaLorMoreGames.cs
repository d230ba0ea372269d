using UnityEngine;

/// <summary>
/// Base of DaldaLorReadXML: the more-games and exit page addresses from the config, and whether
/// either overlay is showing.
/// </summary>
public class DaldaLorMoreGames : MonoBehaviour {
	[HideInInspector]
	public string MoreGamesURL, ExitPageURL;
	[HideInInspector]
	public bool IsMoreGamesShowing, IsExitShowing;
}
