/*
 * Runs the Garage scene end to end through Play's scripted taps, waits and swipes, starting from a
 * save written into PlayerPrefs. Each test first calls Save or Offline, which restarts the game
 * through Play.Start and cuts network reachability. Visit then taps from the Menu into the Garage
 * before the test's own steps. Assertions read the Garage's static GarageUIController instance,
 * StaticVariables, PlayerPrefs and the positions of scene objects. The waits after taps let
 * slides, locks and guards finish, so shortening them changes what the assertions see.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// Three seconds get the launch to the Menu, the Play tap starts Loading, and the four seconds
	/// after it cover the roughly three-second load into the Garage.
	/// </summary>
	static readonly string[] Enter = { "wait 3", "tap MenuPlay", "wait 4" };
	/// <summary>
	/// Returns all text printed while entering and while running the extra steps, so a test can
	/// check the output for errors or alert messages.
	/// </summary>
	static string Visit(params string[] then) { return Play.Run(Enter) + Play.Run(then); }
	/// <summary>
	/// The static field is read again on every access instead of being held, so after a scene
	/// reload an assertion sees whatever instance the field holds at that moment.
	/// </summary>
	static GarageUIController G { get { return GarageUIController._garageUi; } }
	/// <summary>
	/// Looks the page up by object name on every access, for the same reason as G.
	/// </summary>
	static MissionInfoPage Info { get { return Play.Find<MissionInfoPage>("MissionInfoPage"); } }

	// Offline, so the bundled config is read whatever else listens on the config port.
	static void Offline()
	{
		Play.Start();
		// This assignment comes after Play.Start; the last case of MenuTests' fallback test sets
		// it in the same order and still gets the bundled id while a server is running.
		Application.reachability = NetworkReachability.NotReachable;
	}

	// A returning player's save (garage tutorial done, car 1 in use), in place before the Menu reads it.
	static void Save(string cars, int money, int gold, params object[] more)
	{
		Offline();
		// Gives zero stars to every mission of all three themes: one value per mission, each
		// followed by an underscore, for five missions per theme.
		foreach (string k in new[] { "UnlockedTheme1Stars", "UnlockedTheme2Stars", "UnlockedTheme3Stars" })
			PlayerPrefs.SetString(k, "0_0_0_0_0_");
		// Holds one flag per car, cars 1 to 5, in the same underscore format; "1_1_0_0_0_" reads
		// back as StaticVariables.unlockedCars {1, 1, 0, 0, 0}.
		PlayerPrefs.SetString("UnlockedCars", cars);
		PlayerPrefs.SetString("GarageTutorialShown", "true");
		PlayerPrefs.SetString("UnlockedAllLevels", "false");
		PlayerPrefs.SetInt("CurrentlyUsingCar", 1);
		PlayerPrefs.SetInt("TotalMoney", money);
		PlayerPrefs.SetInt("TotalGold", gold);
		// more holds key and value pairs, keys at even indexes and values at odd ones, written
		// straight into Engine.prefs so ints and strings keep their types. They run after the
		// fixed keys above, so ("CurrentlyUsingCar", 5) replaces the 1. An odd count throws on
		// more[i + 1].
		for (int i = 0; i < more.Length; i += 2)
			Engine.prefs[(string)more[i]] = more[i + 1];
	}

	/// <summary>
	/// Checks that every view of the selected car n (1 to 5) agrees. The power label rises by 10
	/// per car from 205, so car 3 shows "(225)". Only the model at index n - 1 is active.
	/// </summary>
	static void AssertCar(int n)
	{
		Assert.Equal(n, StaticVariables.selectedCartoShow);
		Assert.Equal("CarName" + n, G.carName.texture.name);
		Assert.Equal("(" + (195 + 10 * n) + ")", G.carPowerVal.text);
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == n - 1, G.cars[i].activeSelf);
	}

	/// <summary>
	/// GameObject.Find returns null for inactive objects, so the named object must be active or
	/// this throws.
	/// </summary>
	static float Y(string name) { return GameObject.Find(name).transform.position.y; }

	[Fact]
	public void CarBrowsingShowsTheCarAndItsPanels()
	{
		Save("1_0_0_0_0_", 0, 0);
		Visit();
		AssertCar(1);
		Assert.True(G.playButton.enabled);
		// An owned car leaves the detail panel empty; it fills only for a car not yet bought, as
		// car 2 shows below.
		Assert.Null(G.carDetailMain.texture);
		// The open store covers the screen: a tap where CarFront is lands on the store.
		Play.Run("wait 1.5", "tap GarageOutStore", "wait 1", "tap CarFront", "wait 1.1", "tap MissionBack", "wait 1");
		// The selection is unchanged: the tap went to the store, and MissionBack closed it.
		AssertCar(1);
		Play.Run("tap CarFront", "wait 1.1");
		AssertCar(2);
		// Car 2 is not owned in this save, so Play turns off and all three detail textures are set
		// for car 2.
		Assert.False(G.playButton.enabled);
		Assert.Equal("CarDetail2", G.carDetailMain.texture.name);
		Assert.Equal("BuyCash2", G.buyDetailMain.texture.name);
		Assert.Equal("BuyGold2", G.goldDetailMain.texture.name);
		Play.Run("tap CarBack", "wait 1.1");
		AssertCar(1);
		// Coming back to an owned car turns Play on again and clears the buy panel.
		Assert.True(G.playButton.enabled);
		Assert.Null(G.buyDetailMain.texture);
	}

	[Fact]
	public void CarBrowsingStopsAtBothEndsAndWaitsASecondBetweenSteps()
	{
		// Every car is owned and car 5 is in use, so the Garage opens at the last car.
		Save("1_1_1_1_1_", 0, 0, "CurrentlyUsingCar", 5);
		Visit();
		AssertCar(5);
		// The selected car's thumbnail sits at x 0.5; ThumbnailsStepOnePlaceAtMost checks car 3 at
		// the same place.
		Assert.Equal(0.5f, GameObject.Find("CAR5").transform.position.x, 3);
		// CarFront at the last car does nothing. Its output is kept so the test can check that
		// nothing logs an error at either end.
		string printed = Play.Run("tap CarFront", "wait 1.1");
		AssertCar(5);
		// 0.6 s passes the click guard but not the car lock.
		Play.Run("tap CarBack", "wait 0.6", "tap CarBack", "wait 0.6");
		// Two taps 0.6 s apart moved only one car, because the second came inside the one-second
		// lock.
		AssertCar(4);
		// The extra 0.5 s carries the time since the last accepted step past the lock. Three steps
		// at 1.1 s each then go 4 to 3 to 2 to 1.
		printed += Play.Run("wait 0.5", "tap CarBack", "wait 1.1", "tap CarBack", "wait 1.1", "tap CarBack", "wait 1.1");
		AssertCar(1);
		// CarBack at car 1 stays at car 1.
		printed += Play.Run("tap CarBack", "wait 1.1");
		AssertCar(1);
		Assert.DoesNotContain("Error", printed);
	}

	[Fact]
	public void ThumbnailsStepOnePlaceAtMost()
	{
		Save("1_1_1_1_1_", 0, 0);
		// CAR1 is already selected, and CAR3 is two places away, so neither tap changes the
		// selection.
		Visit("tap CAR1", "wait 1.1", "tap CAR3", "wait 1.1");
		AssertCar(1);
		// CAR2 is one step away and is taken; CAR4 is then two places from car 2 and is ignored.
		Play.Run("tap CAR2", "wait 1.1", "tap CAR4", "wait 1.1");
		AssertCar(2);
		Play.Run("tap CAR3", "wait 1.1");
		AssertCar(3);
		Transform car3 = GameObject.Find("CAR3").transform, car2 = GameObject.Find("CAR2").transform;
		Assert.Equal(0.5f, car3.position.x, 3);
		// The selected thumbnail has scale (0.02, 0.02, 1), while its unselected neighbour has
		// (-0.1, -0.02, 1).
		Assert.Equal(new Vector3(0.02f, 0.02f, 1), car3.localScale);
		Assert.Equal(new Vector3(-0.1f, -0.02f, 1), car2.localScale);
		Play.Run("tap CAR1", "wait 1.1", "tap CAR2", "wait 1.1");
		AssertCar(2);
		// After the selection moves away, car 3 goes back to the unselected scale, so scales are
		// reset as well as set.
		Assert.Equal(new Vector3(-0.1f, -0.02f, 1), car3.localScale);
	}

	[Fact]
	public void BuyingCarsPaysAndSavesThem()
	{
		// Car 2 costs 4000 cash (5000 to 1000) and car 3 costs 15 gold (20 to 5), as the
		// assertions below trace.
		Save("1_0_0_0_0_", 5000, 20);
		// Car 1 is owned: its hidden buy panels take no tap.
		Visit("tap BuyCash", "wait 0.6", "tap BuyGold", "wait 0.6");
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(20, PlayerPrefs.GetInt("TotalGold"));
		// Paying cash sets the second flag of the car string, shows the new balance, turns Play on
		// and clears the detail panel.
		Play.Run("tap CarFront", "wait 1.1", "tap BuyCash", "wait 0.6");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal("1000", G.totalMoney.text);
		Assert.Equal("1_1_0_0_0_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.True(G.playButton.enabled);
		Assert.Null(G.carDetailMain.texture);
		Play.Run("wait 0.5", "tap CarFront", "wait 1.1", "tap BuyGold", "wait 0.6");
		// Paying gold takes 20 - 15 = 5 and sets car 3's flag.
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal("5", G.totalGold.text);
		Assert.Equal("1_1_1_0_0_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.True(G.playButton.enabled);
	}

	[Fact]
	public void BuyingWithTooLittleMoneyDoesNothingAndTooLittleGoldOpensTheStore()
	{
		// 3999 is one short of car 2's 4000 cash price, and 9 gold is below its gold price.
		Save("1_0_0_0_0_", 3999, 9);
		Visit("tap CarFront", "wait 1.1", "tap BuyCash", "wait 1");
		// With too little cash nothing changes: money, save and the unowned car's detail all stay,
		// and the store stays off screen at y -1.
		Assert.Equal(3999, StaticVariables.totalGameScore);
		Assert.Equal("1_0_0_0_0_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.Equal("CarDetail2", G.carDetailMain.texture.name);
		Assert.False(G.playButton.enabled);
		Assert.Equal(-1, Y("Store"), 3);
		// With too little gold, the store slides in to y 0 and takes swipe control instead, and
		// nothing is bought.
		Play.Run("tap BuyGold", "wait 1");
		Assert.Equal(9, StaticVariables.totalGameGold);
		Assert.Equal(0, StaticVariables.unlockedCars[1]);
		Assert.Equal(0, Y("Store"), 3);
		Assert.True(SwipeScript.canControl);
	}

	[Fact]
	public void SavedCarsAreReadBackOnTheNextVisit()
	{
		// Exactly car 2's price, so buying it leaves a balance of 0.
		Save("1_0_0_0_0_", 4000, 0);
		// MissionBack from the car page goes through Loading to the Menu; the 4 s covers the load.
		Visit("tap CarFront", "wait 1.1", "tap BuyCash", "wait 0.6", "tap MissionBack", "wait 4");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going in again reads the save from prefs, so the bought car and the zero balance come
		// back.
		Play.Run("tap MenuPlay", "wait 4");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(new[] { 1, 1, 0, 0, 0 }, StaticVariables.unlockedCars);
		Assert.Equal(0, StaticVariables.totalGameScore);
		Play.Run("tap CarFront", "wait 1.1");
		AssertCar(2);
		Assert.True(G.playButton.enabled);
		Assert.Null(G.buyDetailMain.texture);
	}

	[Fact]
	public void GarageTutorialLeadsThroughBuyPlayAndThemeAndBlocksTheRest()
	{
		// With no Save, the first-run defaults apply (no cars, tutorial not shown, 5 gold), so the
		// tutorial starts.
		Offline();
		Visit();
		GUITexture[] steps = Play.Find<GarageTuto>("Main Camera").steps;
		Assert.Equal(new[] { true, false, false, false, false }, System.Array.ConvertAll(steps, s => s.enabled));
		Assert.False(G.playButton.enabled);
		// Car stepping is blocked during the tutorial, so the selection stays on car 1.
		Play.Run("tap CarFront", "wait 1.1");
		AssertCar(1);
		// Buying car 1 spends all 5 gold, saves ownership, marks the tutorial shown and moves on
		// to the third step.
		Play.Run("tap BuyGold", "wait 0.6");
		Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(steps, s => s.enabled));
		Assert.Equal("1_0_0_0_0_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.Equal("true", PlayerPrefs.GetString("GarageTutorialShown"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGold"));
		// Play then moves on to the fourth step and turns the glow on.
		Play.Run("tap CarSelectionPlay", "wait 1");
		Assert.True(steps[3].enabled);
		Assert.True(G.glowEffect.activeSelf);
		// MissionBack followed by GetAway hides the car page, while the info page stays off screen
		// at y -1.
		Play.Run("tap MissionBack", "wait 1", "tap GetAway", "wait 1");
		Assert.False(G.carSelectionPage.activeSelf);
		Assert.Equal(-1, Y("InfoParent"), 3);
		// StuntRun moves to the last step and raises the info page to y 0.
		Play.Run("tap StuntRun", "wait 1");
		Assert.True(steps[4].enabled);
		Assert.Equal(0, Y("InfoParent"), 3);
		// NextMission is blocked, so the page stays on mission 0 with its 1000 reward.
		Play.Run("tap NextMission", "wait 1");
		Assert.Equal(0, Info.number);
		Assert.Equal("Mission Reward 1000", Info.missionReward.text);
		// After the promo code every car is owned, so a new player sees no tutorial.
		Offline();
		// The promo code is tapped in the Menu before Play; in the Garage, CarFront then steps
		// freely to car 2.
		Play.Run("wait 3", "tap promo code", "wait 1", "tap MenuPlay", "wait 4", "tap CarFront", "wait 1.1");
		Assert.False(System.Array.Exists(Play.Find<GarageTuto>("Main Camera").steps, s => s.enabled));
		AssertCar(2);
	}

	[Fact]
	public void MissionChoiceShowsBarsAndThePageAndPlaysTheLevel()
	{
		// Cars 1 and 2 are owned; theme 1 has 6 unlocked levels and theme 3 has 1, with stars 3
		// and 2 on its first two missions.
		Save("1_1_0_0_0_", 0, 0, "Theme1UnlockedLevels", 6, "Theme3UnlockedLevels", 1, "UnlockedTheme3Stars", "3_2_0_0_0_");
		Visit("tap CarFront", "wait 1.1", "tap CarSelectionPlay", "wait 1");
		Assert.False(G.carSelectionPage.activeSelf);
		Assert.Equal(0.5f, Y("Destruction"), 3);
		// Theme bar widths read 160, 0 and 40, and theme 1's completed count reads 4 from this
		// save.
		Assert.Equal(new[] { 160f, 0f, 40f }, System.Array.ConvertAll(new[] { "Bar1", "Bar2", "Bar3" }, b => GameObject.Find(b).guiTexture.pixelInset.width));
		Assert.Equal(4, StaticVariables.theme1CompletedLevels);
		Play.Run("tap Destruction", "wait 1");
		// Destruction is the third theme: only the third title shows, and the page shows mission
		// 2's reward, objective and star thresholds.
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(Info.title, t => t.enabled));
		Assert.Equal("Mission2", Info.missionsTitle.texture.name);
		Assert.Equal("Mission Reward 2000", Info.missionReward.text);
		Assert.Equal("Hit 4 Cars", Info.objective.text);
		Assert.Equal("3000", Info.star2Val.text);
		Assert.Equal("5000", Info.star3Val.text);
		Assert.Equal(new[] { true, true, false }, new[] { Info.star1.enabled, Info.star2.enabled, Info.star3.enabled });
		// MissionPlay saves the car being viewed, car 2, as the car in use, and loads level 2
		// through Loading, which reaches GameScene1 three seconds later.
		Play.Run("tap MissionPlay", "wait 0.5");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(2, StaticVariables.selectedLevelNumber);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentlyUsingCar"));
		Play.Run("wait 3");
		Assert.Equal("GameScene1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionPagesLockPastTheCompletedCountAndStopAtTheEnds()
	{
		// Theme 1 has 1 unlocked level and stars "3_1_0_0_0_": mission 0 shows three stars and
		// mission 1 shows one.
		Save("1_0_0_0_0_", 0, 0, "Theme1UnlockedLevels", 1, "UnlockedTheme1Stars", "3_1_0_0_0_");
		Visit("tap CarSelectionPlay", "wait 1", "tap StuntRun", "wait 1");
		Assert.Equal(1, Info.number);
		Assert.True(Info.playButton.enabled);
		Assert.False(Info.locked.enabled);
		Assert.Equal(new[] { true, false, false }, new[] { Info.star1.enabled, Info.star2.enabled, Info.star3.enabled });
		// Mission 2 lies past the unlocked count, so the lock shows and Play hides, but the
		// objective still reads.
		Play.Run("tap NextMission", "wait 1");
		Assert.True(Info.locked.enabled);
		Assert.False(Info.playButton.enabled);
		Assert.Equal("Do 3 Jumps", Info.objective.text);
		// MissionPlay on a locked page stays in the Garage. NextMission goes 2, 3, 4, then stops
		// at the last page, index 4.
		Play.Run("tap MissionPlay", "wait 1", "tap NextMission", "wait 1", "tap NextMission", "wait 1", "tap NextMission", "wait 1");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(4, Info.number);
		Assert.Equal("Mission Reward 5000", Info.missionReward.text);
		Assert.Equal("6000", Info.star2Val.text);
		Assert.Equal("8000", Info.star3Val.text);
		Assert.Equal("Mission5", Info.missionsTitle.texture.name);
		// PrevMission goes 4, 3, 2 (locked), then 1 (playable), then 0, and stays at 0 on the next
		// tap.
		Play.Run("tap PrevMission", "wait 1", "tap PrevMission", "wait 1");
		Assert.Equal(2, Info.number);
		Assert.True(Info.locked.enabled);
		Play.Run("tap PrevMission", "wait 1");
		Assert.True(Info.playButton.enabled);
		Assert.False(Info.locked.enabled);
		Play.Run("tap PrevMission", "wait 1", "tap PrevMission", "wait 1");
		Assert.Equal(0, Info.number);
		Assert.Equal("Do 1 Jump", Info.objective.text);
		Assert.True(Info.star3.enabled);

		// With UnlockedAllLevels set to "true", mission 1 plays and shows no lock.
		Save("1_0_0_0_0_", 0, 0, "UnlockedAllLevels", "true");
		Visit("tap CarSelectionPlay", "wait 1", "tap StuntRun", "wait 1", "tap NextMission", "wait 1");
		Assert.Equal(1, Info.number);
		Assert.False(Info.locked.enabled);
		Assert.True(Info.playButton.enabled);
	}

	[Fact]
	public void MissionBackStepsOutOnePageAtATimeThenToTheMenu()
	{
		Save("1_0_0_0_0_", 0, 0);
		// The first back lowers the info page to y -1 and leaves the theme buttons up at 0.5.
		Visit("tap CarSelectionPlay", "wait 1", "tap StuntRun", "wait 1", "tap MissionBack", "wait 1");
		Assert.Equal(-1, Y("InfoParent"), 3);
		Assert.Equal(0.5f, Y("StuntRun"), 3);
		// The second back drops the theme buttons to -0.5 and brings back the car page with the
		// camera effect allowed.
		Play.Run("tap MissionBack", "wait 1");
		Assert.Equal(-0.5f, Y("StuntRun"), 3);
		Assert.True(G.carSelectionPage.activeSelf);
		Assert.True(G.cameraEffectCanPlay);
		// The third back leaves through Loading to the Menu.
		Play.Run("tap MissionBack", "wait 0.5");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Run("wait 3.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AlertsShowOnEveryThirdCarPlayAndThemeChoice()
	{
		Save("1_0_0_0_0_", 0, 0);
		// These counters are static, so they are zeroed to give this test's counts a known start.
		NativeAlertExample.noadsshowtimes = NativeAlertExample.gunsshowtimes = NativeAlertExample.levelshowtimes = 0;
		// Two car plays and two theme choices show no alert yet.
		string printed = Visit("tap CarSelectionPlay", "wait 1", "tap MissionBack", "wait 1", "tap CarSelectionPlay", "wait 1",
			"tap StuntRun", "wait 1", "tap MissionBack", "wait 1", "tap StuntRun", "wait 1");
		Assert.DoesNotContain("NativeAlert", printed);
		// The third car play and the third theme choice each show their alert, and both counters
		// read 0 again afterward.
		printed = Play.Run("tap MissionBack", "wait 1", "tap MissionBack", "wait 1", "tap CarSelectionPlay", "wait 1", "tap StuntRun", "wait 1");
		Assert.Contains("ShowAlert (car play)", printed);
		Assert.Contains("ShowAlert1 (theme choice)", printed);
		Assert.Equal(0, NativeAlertExample.gunsshowtimes);
		Assert.Equal(0, NativeAlertExample.levelshowtimes);
	}

	[Fact]
	public void GarageCameraOrbitsOnADragAndTheSpinDiesOut()
	{
		Save("1_0_0_0_0_", 0, 0);
		// The 1.5 s wait lets the opening settle before the drag.
		Visit("wait 1.5");
		Transform cam = Camera.main.transform;
		Vector3 before = cam.position;
		// A right swipe orbits the camera: x drops by more than 1, y holds, and the horizontal
		// distance from the origin stays 5.
		Play.Run("swipe right");
		Vector3 moved = cam.position;
		Assert.True(moved.x < before.x - 1, "x " + moved.x);
		Assert.Equal(before.y, moved.y, 3);
		Assert.Equal(5, new Vector3(moved.x, 0, moved.z).magnitude, 2);
		// After 0.5 s the spin has died out: a further second moves the camera less than 0.001.
		Play.Run("wait 0.5");
		Vector3 settled = cam.position;
		Play.Run("wait 1");
		Assert.True((settled - cam.position).magnitude < 0.001f);
	}

	[Fact]
	public void GarageStoreSlidesInWithSwipeControlAndOutOnBack()
	{
		Save("1_0_0_0_0_", 0, 0);
		// While the store is open it has swipe control and the camera effect is off, so a swipe
		// leaves the camera where it was.
		Visit("wait 1.5", "tap GarageOutStore", "wait 1");
		Assert.Equal(0, Y("Store"), 3);
		Assert.True(SwipeScript.canControl);
		Assert.False(G.cameraEffectCanPlay);
		Vector3 cam = Camera.main.transform.position;
		Play.Run("swipe right", "wait 0.5");
		Assert.Equal(cam, Camera.main.transform.position);
		// Back slides the store out, gives control back to the camera and stays in the Garage.
		Play.Run("tap MissionBack", "wait 1");
		Assert.Equal(-1, Y("Store"), 3);
		Assert.False(SwipeScript.canControl);
		Assert.True(G.cameraEffectCanPlay);
		Assert.Equal("Garage", Application.loadedLevelName);
	}
}
