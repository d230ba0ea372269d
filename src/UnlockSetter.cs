/*
 * Seeds PlayerPrefs with starting values on a first run, then loads all saved progress into
 * StaticVariables on every enable. MissionCompleteandFail later writes the money, gold, star
 * counters and star strings back under the same keys.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		
		// Only UnlockedCars is checked. If it exists, no other key is seeded, and a missing one
		// reads back as 0 or an empty string.
		if(!PlayerPrefs.HasKey ("UnlockedCars"))
		{
			// Each string holds five entries, each followed by "_", the format
			// MissionCompleteandFail.SetString writes.
			PlayerPrefs.SetString("UnlockedCars","0_0_0_0_0_");
			PlayerPrefs.SetString("UnlockedTheme1Stars","0_0_0_0_0_");
			PlayerPrefs.SetString("UnlockedTheme2Stars","0_0_0_0_0_");
			PlayerPrefs.SetString("UnlockedTheme3Stars","0_0_0_0_0_");
			PlayerPrefs.SetInt("Theme1UnlockedLevels",0);
			PlayerPrefs.SetInt("Theme2UnlockedLevels",0);
			PlayerPrefs.SetInt("Theme3UnlockedLevels",0);
			// A new player starts with 5 gold and no money.
			PlayerPrefs.SetInt("TotalGold",5);
			PlayerPrefs.SetInt("TotalMoney",0);
			PlayerPrefs.SetInt("StuntLevelStars",0);
			PlayerPrefs.SetInt("DestroyLevelStars",0);
			PlayerPrefs.SetInt("GetAwayLevelStars",0);
			PlayerPrefs.SetString("TutorialShown","false");
			PlayerPrefs.SetString("GarageTutorialShown","false");
			PlayerPrefs.SetInt("CurrentlyUsingCar",1);
			PlayerPrefs.SetString("UnlockedAllLevels","false");
		}
		StaticVariables.unlockedCarString = PlayerPrefs.GetString("UnlockedCars");
		// The ThemeN UnlockedLevels keys feed the completed level counters used by MissionInfoPage
		// and MissionSelectionBars.
		StaticVariables.theme1CompletedLevels = PlayerPrefs.GetInt("Theme1UnlockedLevels");
		StaticVariables.theme2CompletedLevels = PlayerPrefs.GetInt("Theme2UnlockedLevels");
		StaticVariables.theme3CompletedLevels = PlayerPrefs.GetInt("Theme3UnlockedLevels");
		StaticVariables.totalGameGold = PlayerPrefs.GetInt("TotalGold");
		StaticVariables.totalGameScore = PlayerPrefs.GetInt("TotalMoney");
		StaticVariables.stuntLevelStars = PlayerPrefs.GetInt("StuntLevelStars");
		StaticVariables.destroyLevelStars = PlayerPrefs.GetInt("DestroyLevelStars");
		StaticVariables.getAwayStars = PlayerPrefs.GetInt("GetAwayLevelStars");
		StaticVariables.tutoShown = PlayerPrefs.GetString("TutorialShown");
		StaticVariables.garageTutoshown = PlayerPrefs.GetString("GarageTutorialShown");
		StaticVariables.unlockedStarsTheme1String = PlayerPrefs.GetString("UnlockedTheme1Stars");
		StaticVariables.unlockedStarsTheme2String = PlayerPrefs.GetString("UnlockedTheme2Stars");
		StaticVariables.unlockedStarsTheme3String = PlayerPrefs.GetString("UnlockedTheme3Stars");
		StaticVariables.currentlyUsingCar = PlayerPrefs.GetInt("CurrentlyUsingCar");
		// Stored as text; MissionInfoPage compares it with the string "false".
		StaticVariables.unlockedAllLevels = PlayerPrefs.GetString("UnlockedAllLevels");
	}
	void Start () {
		
	}
}
