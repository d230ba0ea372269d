/// <summary>
/// Game state shared by the menu, garage and game scenes; UnlockSetter loads it from PlayerPrefs.
/// </summary>
public static class StaticVariables {
	public static int selectedThemeNumber;
	public static int selectedLevelNumber;
	public static int selectedCartoShow;
	public static int currentlyUsingCar;
	public static int theme1CompletedLevels;
	public static int theme2CompletedLevels;
	public static int theme3CompletedLevels;
	public static int totalGameGold;
	public static int totalGameScore;
	public static int stuntLevelStars;
	public static int destroyLevelStars;
	public static int getAwayStars;
	public static int[] unlockedCars;
	public static int[] unlockedStarsTheme1;
	public static int[] unlockedStarsTheme2;
	public static int[] unlockedStarsTheme3;
	public static string unlockedCarString;
	public static string unlockedStarsTheme1String;
	public static string unlockedStarsTheme2String;
	public static string unlockedStarsTheme3String;
	public static string tutoShown;
	public static string garageTutoshown;
	public static string unlockedAllLevels;
	public static bool soundOff;
	// Off on this host, so the mouse paths of SwipeScript and SwipeForCredits run.
	public static bool forMobile;
}
