/*
 * Plays the game through the command strings Play runs, and checks driving, lane changes, jumps,
 * coins and boost, traffic and police, the HUD, mission results and saves, pausing, the tutorial,
 * the store and small effect scripts. Most cases call Game, which runs the menu, then sets the
 * level choice and a blank star record in StaticVariables and car 1 in PlayerPrefs, then goes
 * through the Loading scene into GameScene1. Car, Z and Lane look the car up by name on each read,
 * and Gm reads the game manager's static instance, so they work only once a game scene is running.
 * Until steps time in short waits until a condition holds, and callers search the text it joins
 * from each Run for logged lines. State carries between runs in statics and PlayerPrefs, so Game
 * writes them afresh, while Load reloads the scene and keeps them.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameManager Gm { get { return GameManager._manager; } }
	/// <summary>
	/// Find skips inactive objects, so this throws once no active object named Car exists; it reads
	/// the current scene's car after each reload.
	/// </summary>
	static Transform Car { get { return GameObject.Find("Car").transform; } }
	static float Z { get { return Car.position.z; } }
	/// <summary>
	/// Rounded so that a car still settling reads as its lane: x 6.8 gives 7, and lanes come out as
	/// -7, 0 or 7.
	/// </summary>
	static float Lane { get { return (float)Math.Round(Car.position.x); } }
	static string Text(string name) { return Play.Find<GUIText>(name).text; }

	// From the Menu with the save the garage leaves: the theme and level chosen, car 1 in use.
	static void Game(int theme, int level, string tuto = "true")
	{
		// The menu runs its 3 s first, so the statics and prefs set below are the ones in place
		// when Load starts the game scene.
		Play.Start("wait 3");
		StaticVariables.selectedThemeNumber = theme;
		StaticVariables.selectedLevelNumber = level;
		StaticVariables.tutoShown = tuto;
		// Fresh zero arrays of five, one per level, so no stars carry over from another case;
		// level 2 is index 1 and level 5 is index 4.
		StaticVariables.unlockedStarsTheme1 = new int[5];
		StaticVariables.unlockedStarsTheme2 = new int[5];
		StaticVariables.unlockedStarsTheme3 = new int[5];
		PlayerPrefs.SetInt("CurrentlyUsingCar", 1);
		Load();
	}
	static void Load()
	{
		// LoadLevel only records a pending level, so nothing switches until Run advances frames;
		// the 3.2 s covers Loading handing over to the scene set here.
		Loading.levelname = "GameScene1";
		Application.LoadLevel("Loading");
		Play.Run("wait 3.2");
	}
	static string Until(Func<bool> done)
	{
		string printed = "";
		// At most 1200 steps, about 40.8 s. If done never holds, the loop just ends and the
		// asserts after it fail instead.
		for (int i = 0; i < 1200 && !done(); i++)
			printed += Play.Run("wait 0.034");
		return printed;
	}
	/// <summary>
	/// The 0.6 s gives the lane change time to finish before Lane rounds x.
	/// </summary>
	static float Swipe(string way) { Play.Run("swipe " + way, "wait 0.6"); return Lane; }

	[Fact]
	public void DrivingRunsForwardChangesLaneJumpsAndIsFollowed()
	{
		Game(2, 1);
		float z = Z;
		Assert.Equal(-7, Swipe("left"));
		Transform car = Car, cam = Camera.main.transform;
		Assert.True(Z > z + 25);
		Assert.Equal(car.position.x, GameObject.Find("Shadow").transform.position.x, 1);
		Assert.Equal(car.position.x, cam.position.x, 0);
		Assert.InRange(car.position.z - cam.position.z, 24, 26);
		float peak = 0;
		// Keeps the highest y of every step until z passes 300, so even a short jump's peak is
		// caught; it must round to 10.
		Until(() => { peak = Math.Max(peak, car.position.y); return Z > 300; });
		Assert.Equal(10, peak, 0);
	}

	[Fact]
	public void LanesStopAtTheEdgesAndAnObstacleBesideBlocksTheMove()
	{
		Game(2, 1);
		// Two rights from the middle stay at 7, and from there two lefts reach -7 while a third
		// stays put, so there are three lanes 7 apart.
		Assert.Equal(7, Swipe("right"));
		Assert.Equal(7, Swipe("right"));
		Assert.Equal(0, Swipe("left"));
		Assert.Equal(-7, Swipe("left"));
		Assert.Equal(-7, Swipe("left"));
		Assert.Equal(0, Swipe("right"));
		// The swipe ends with the Obstacle (lane -7, z 615-625) beside the car.
		Until(() => Z + Gm._carSpeed * 0.2f > 619);
		// The first left from lane 0 is refused while the obstacle is beside the car, and the next
		// passes once the car is past it; timeScale 1 shows the block was not taken as a crash.
		Assert.Equal(0, Swipe("left"));
		Assert.Equal(-7, Swipe("left"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnUpSwipeRaisesTheJumpTo15AndASideSwipeInTheAirRolls()
	{
		Game(2, 1);
		Until(() => Z > 185);
		// Once the car is flying after the up swipe, a right swipe sets rotateRight and rolls the
		// body about z instead of changing lane.
		Play.Run("swipe up");
		Until(() => CarController._carControl._state == CarController.CarState.flying);
		Play.Run("swipe right");
		Transform car = Car;
		Assert.True(CarController._carControl.rotateRight);
		Assert.InRange(car.localEulerAngles.z, 180, 350);
		// The peak rounds to 15, against 10 for a plain jump, and the roll flag is clear again by
		// z 450.
		float peak = 0;
		Until(() => { peak = Math.Max(peak, car.position.y); return Z > 450; });
		Assert.Equal(15, peak, 0);
		Assert.False(CarController._carControl.rotateRight);
	}

	[Fact]
	public void ACoinScoresAndBoostsUntilTheBoostDrainsInFiveSeconds()
	{
		Game(2, 1);
		Until(() => Gm.currentScore > 0);
		Assert.Equal(200, Gm.currentScore);
		Assert.Equal(200, Gm.boostScore);
		Assert.InRange(Gm._carSpeed, 139, 140);
		Assert.Equal(CarController.CarState.boost, CarController._carControl._state);
		Assert.NotNull(GameObject.Find("LeftParticle"));
		Assert.Equal(37, GameObject.Find("Trail").transform.position.z - Z, 0);
		// The boost is timed from the first coin, so the 25 s below is five coins at 5 s each.
		float start = Time.time;
		// The other four coins come while the boost lasts: each adds 5 s of boost but no more speed.
		Until(() => Gm.boostScore == 1000);
		Assert.InRange(Gm._carSpeed, 138, 140);
		// Find sees only active objects, so no Coin means every coin is gone or inactive.
		Assert.Null(GameObject.Find("Coin"));
		Until(() => CarController._carControl.boostValue == 0);
		Assert.Equal(25, Time.time - start, 0);
		Assert.False(Gm._tailRenderParent.activeSelf);
		Assert.Null(GameObject.Find("LeftParticle"));
		Assert.False(Gm._cameraFollow.goFar);
	}

	[Fact]
	public void TrafficHitsReactAndEachScores200InDestruction()
	{
		Game(3, 5);
		Transform b1 = GameObject.Find("BackGroundCar1").transform;
		// Car 1 set down so that the player's car enters its left side and its back in the same frame:
		// one hit. Then lane 0, which misses car 2 in lane -7 and hits the rest from behind.
		Until(() => Z > 150);
		b1.position = Car.position + new Vector3(1, 0, 1);
		Play.Run("wait 0.034");
		Assert.Equal(1, Gm.hitCars + Gm.hitBackofCars);
		Assert.Equal(200, Gm.currentScore);
		Play.Run("wait 2");
		Assert.True(b1.position.y > 1 && b1.position.x > 8);
		Until(() => Gm.hitBackofCars > 1);
		// 1400 plus 200 a hit: with three hits the score must be 2000.
		Assert.Equal(1400 + 200 * (Gm.hitCars + Gm.hitBackofCars), Gm.currentScore);
		Assert.Equal(100, Gm._carSpeed, 0);
		Play.Run("wait 0.5");
		Assert.NotNull(GameObject.Find("Board").rigidbody);
		Assert.Equal("Rotater", GameObject.Find("Player").transform.parent.parent.name);
		Assert.Equal((Gm.hitCars + Gm.hitBackofCars) + " / 10", Text("Objective"));
		Until(() => Gm._carSpeed == 0);
		// Only car 2, which the lane-0 run never touches, still has its back collider enabled.
		for (int i = 1; i <= 12; i++)
			Assert.Equal(i == 2, GameObject.Find("BackGroundCar" + i).GetComponent<BackGroundCars>()._backColl.enabled);
		// Eleven hits pass the 10 in the Objective text; the save then shows 5 unlocked levels for
		// theme 3.
		Assert.Equal(11, Gm.hitCars + Gm.hitBackofCars);
		Assert.Equal(5, PlayerPrefs.GetInt("Theme3UnlockedLevels"));
		Assert.Null(GameObject.Find("Board"));
	}

	[Fact]
	public void GetawayFailsOnTheThirdRearHitNotBefore()
	{
		Game(2, 1);
		Transform b1 = GameObject.Find("BackGroundCar1").transform;
		Until(() => Z > 330);
		Play.Run("swipe right");
		Until(() => Gm.hitBackofCars == 1);
		// Car 1's heading and z after the first rear hit, so the second hit can be shown to turn
		// it further and push it ahead.
		float turned = b1.eulerAngles.y, z = b1.position.z;
		Play.Run("swipe left");
		Until(() => Gm.hitBackofCars == 2);
		Assert.True(b1.eulerAngles.y > turned && b1.position.z > z);
		Assert.False(Gm._uimanager.missionFail.activeSelf);
		// Two rear hits leave no fail page and a score of 1400; the third brings the page up with
		// timeScale still 1, not the 0.2 that a crash sets.
		Assert.Equal(1400, Gm.currentScore);
		Until(() => Gm.hitBackofCars == 3);
		Assert.True(Gm._uimanager.missionFail.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnObstacleAheadCrashesTheCar()
	{
		Game(2, 1);
		// A left swipe at the start steers into an obstacle; the joined text must hold the crash
		// log and the line the AudioSource stub logs for the Crash clip.
		string printed = Play.Run("swipe left") + Until(() => Time.timeScale < 1);
		Assert.Contains("crash with less time", printed);
		Assert.Contains("AudioSource plays Crash", printed);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(0, Gm._carSpeed);
		Assert.True(Gm.introCam[3].activeSelf);
		Assert.True(Gm._uimanager.missionFail.activeSelf);
		Assert.Equal(Car, GameObject.Find("Blast(Clone)").transform.parent);
	}

	[Fact]
	public void PoliceFollowAtThePlayersSpeedAndStopAtTheEnd()
	{
		Game(2, 1);
		Transform police = GameObject.Find("PoliceCar1").transform;
		Assert.Equal(2, Gm._policeCars.Count);
		// The gap in z must hold to one decimal place over a second, so the police match the
		// player's speed rather than close in.
		float gap = Z - police.position.z;
		Play.Run("wait 1");
		Assert.Equal(gap, Z - police.position.z, 1);
		Assert.Equal("", Text("Objective"));
		string printed = Until(() => Gm._carSpeed == 0) + Play.Run("wait 2");
		Assert.Contains("CAlling Stop", printed);
		Assert.True(Gm._policeCars.TrueForAll(p => p.stopCar));
		float z = police.position.z;
		Play.Run("wait 1");
		Assert.Equal(z, police.position.z);
		Assert.True(z < Z);
	}

	[Fact]
	public void HudShowsObjectiveScoreAndSpeed()
	{
		Game(1, 2);
		Assert.False(Gm._uimanager.playAreaElements.activeSelf);
		Until(() => Z > 25);
		Assert.True(Gm._uimanager.playAreaElements.activeSelf);
		Assert.Equal("0 / 2", Text("Objective"));
		Assert.Equal("0", Text("Score"));
		Assert.Equal("40", Text("Speed"));
		Until(() => Z > 260);
		Assert.Equal("1 / 2", Text("Objective"));
		Assert.Equal("1400", Text("Score"));
		// The HUD shows the int cast of the speed, which truncates: 139.8 shows 139.
		Assert.Equal(((int)Gm._carSpeed).ToString(), Text("Speed"));
		Assert.StartsWith("13", Text("Speed"));
	}

	[Fact]
	public void MissionEndRewardsCountsSavesAndShowsTheAd()
	{
		// Stunt mission 5 with every jump and coin: 5000 + 1000 + 2000 reaches the third star, 5000 + 3000.
		Game(1, 5);
		Until(() => Gm._carSpeed == 0);
		MissionCompleteandFail page = Gm._uimanager._missionCompPage;
		Assert.Equal("5000", page.missionRewards.text);
		Assert.Equal("1000", page.speedBonus.text);
		Assert.Equal("2000", page.jumpBonus.text);
		string printed = Play.Run("wait 0.3");
		// 0.3 s in, the total is still counting, somewhere between 50 and 7950; 6 s more settles
		// it at 8000.
		Assert.InRange(int.Parse(page.total.text), 50, 7950);
		printed += Play.Run("wait 6");
		Assert.Equal("8000", page.total.text);
		Assert.Equal("8000", page.totalShadow.text);
		Assert.True(Array.TrueForAll(page.stars, s => s.enabled));
		Assert.Equal(6, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(5, PlayerPrefs.GetInt("Theme1UnlockedLevels"));
		Assert.Equal("true", PlayerPrefs.GetString("TutorialShown"));
		Assert.Equal(8000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("StuntLevelStars"));
		// One count per level, each followed by an underscore, so level 5's 3 stars are the fifth
		// entry.
		Assert.Equal("0_0_0_0_3_", PlayerPrefs.GetString("UnlockedTheme1Stars"));
		Assert.Contains("would show the LEVEL_FAIL ad", printed);
		Assert.Equal(0.15f, GameObject.Find("next").transform.position.y, 2);
		Assert.False(Gm._uimanager.missionFail.activeSelf);
		// The garage reads the new save back.
		Play.Run("tap next", "wait 4");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(3, StaticVariables.unlockedStarsTheme1[4]);
	}

	[Fact]
	public void GameCompletedNeedsJumpsInStuntAndHitsInDestruction()
	{
		Game(1, 1);
		Until(() => Gm._carSpeed == 0);
		Assert.False(Gm._uimanager.missionFail.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Theme1UnlockedLevels"));
		Assert.Equal("true", PlayerPrefs.GetString("TutorialShown"));
		// One jump short in stunt; in destruction, lane 7 past the rotater misses all but cars 3 and 4.
		foreach (int theme in new int[] { 1, 3 }) {
			Game(theme, 5);
			Until(() => Z > 560);
			if (theme == 1)
				Gm.jumpScore -= 400;
			else
				Play.Run("swipe right");
			Until(() => Gm._carSpeed == 0);
			Assert.True(Gm._uimanager.missionFail.activeSelf);
			Assert.False(Array.Exists(Gm._uimanager.missionFail.GetComponent<MissionCompleteandFail>().stars, s => s.enabled));
			// Theme 1 read 1 after the first run, yet the failed run must leave 0 here, and
			// TutorialShown turns false.
			Assert.Equal(0, PlayerPrefs.GetInt("Theme" + theme + "UnlockedLevels"));
			Assert.Equal("false", PlayerPrefs.GetString("TutorialShown"));
		}
	}

	[Fact]
	public void StarsFollowTheLevelThresholdsAndAreNeverCountedTwice()
	{
		Game(2, 2);
		foreach (int total in new int[] { 5000, 4999 }) {
			// Two rear hits in lane 0, then lane 7 past the traffic; the level-2 total is 2000 + coins + 2000 for the jumps.
			Until(() => Z > 560);
			Play.Run("swipe right");
			Until(() => Z > 1600);
			// For 5000, boostScore becomes 1000, and with the 4000 from the other parts the total
			// meets the third-star threshold; 4999 misses it by one.
			Gm.boostScore = total - 4000;
			Until(() => Gm._carSpeed == 0);
			GUITexture[] stars = Gm._uimanager._missionCompPage.stars;
			Assert.True(stars[1].enabled);
			Assert.Equal(total == 5000, stars[2].enabled);
			// After the lower second run the saved stars stay at 3 and gold stays at 6: the
			// earlier best holds and its gold is not paid again.
			Assert.Equal(3, StaticVariables.unlockedStarsTheme2[1]);
			Assert.Equal(3, StaticVariables.getAwayStars);
			Assert.Equal(6, PlayerPrefs.GetInt("TotalGold"));
			Assert.Equal("0_3_0_0_0_", PlayerPrefs.GetString("UnlockedTheme2Stars"));
			// Load keeps statics and prefs, so the second pass runs on the save that the first
			// pass left.
			Load();
		}
	}

	[Fact]
	public void EscapePausesAndResumeRestoresTheTimeScaleItFound()
	{
		Game(2, 1, "false");
		Play.Run("key escape");
		float z = Z;
		Assert.True(Gm._uimanager.missionPause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play.Run("wait 1");
		// With timeScale 0, a one-second wait leaves z where it was.
		Assert.Equal(z, Z);
		Play.Run("tap resume");
		Assert.False(Gm._uimanager.missionPause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Paused while a hint holds time still, the game stays still after resume until the hint's swipe.
		Until(() => Time.timeScale == 0);
		// Escape and then resume while the hint holds time at 0: resume puts back the 0 it found,
		// not 1.
		Play.Run("key escape", "tap resume", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("Hand").guiTexture.enabled);
		Play.Run("swipe left");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheTutorialSlowsThenStopsTimeUntilTheMatchingSwipe()
	{
		Game(2, 1, "false");
		Until(() => Time.timeScale < 1);
		Transform hand = GameObject.Find("Hand").transform;
		// The hint first slows time to 0.2, then 1.2 s later stops it, and the hand still moves
		// left while time is 0.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(hand.guiTexture.enabled);
		Play.Run("wait 1.2");
		Assert.Equal(0, Time.timeScale);
		float x = hand.position.x;
		Play.Run("wait 0.3");
		Assert.True(hand.position.x < x);
		// Right is the wrong way for this hint, so time stays 0 and the left hint keeps playing;
		// the left swipe then moves the car, brings time back to 1 and hides the hand at x 0.5.
		Play.Run("swipe right");
		Assert.Equal(0, Time.timeScale);
		Assert.True(CarController._carControl.tutoLeftisPlaying);
		Assert.Equal(-7, Swipe("left"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(hand.guiTexture.enabled);
		Assert.Equal(0.5f, hand.position.x);
		// A click hint shrinks and flips the hand; dismissed, the hand is back at its rest scale.
		Vector3 scale = hand.localScale;
		TutoManager._tutoManager.SetTuto(TutoTypes.click);
		Play.Run("wait 0.5");
		Assert.NotEqual(scale, hand.localScale);
		TutoManager._tutoManager.SetTutoOff();
		Assert.Equal(scale, hand.localScale);
	}

	[Fact]
	public void TheStoreSlidesInOverTheFailPageAndBackOut()
	{
		Game(2, 1);
		Until(() => Gm._uimanager.missionFail.activeSelf);
		// The store page's first child slides from y -1 to 0 and back; canControl is on while it
		// is out and off once it has gone.
		Transform store = GameObject.Find("PlayAreaStorePage").transform.GetChild(0);
		Play.Run("tap GarageOutStorePlayArea", "wait 1");
		Assert.Equal(0, store.position.y, 2);
		Assert.Equal(0.08f, GameObject.Find("PlayAreaBack").transform.position.x, 2);
		Assert.True(SwipeScript.canControl);
		Play.Run("tap PlayAreaBack", "wait 1");
		Assert.Equal(-1, store.position.y, 2);
		Assert.False(SwipeScript.canControl);
	}

	[Fact]
	public void EffectScriptsMoveTurnTintAndCopy()
	{
		Play.Start("wait 3");
		Texture glow = Play.Find<GUITexture>("MenuPlay").texture;
		Transform target = new GameObject("Target").transform;
		target.eulerAngles = new Vector3(0, 90, 0);
		Temp follow = new GameObject("Follow").AddComponent<Temp>();
		follow.target = target;
		follow.smooth = 0.01f;
		Transform ahead = new GameObject("Ahead").AddComponent<Temp1>().transform, aside = new GameObject("Aside").AddComponent<Temp1>().transform;
		aside.position = new Vector3(2, 0, 0);
		Transform spin = new GameObject("Spin").AddComponent<rotate>().transform;
		GameObject ground = new GameObject("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		GameObject walker = new GameObject("Walker");
		walker.transform.position = new Vector3(0, 1.5f, 0);
		walker.AddComponent<CharacterController>();
		walker.AddComponent<CharacterMovement>();
		// The CharacterMovement statics ask for a move right and a jump; jump reads false after
		// 0.5 s, so it is taken once.
		CharacterMovement.horizontal = 1;
		CharacterMovement.jump = true;
		Play.Run("wait 0.5");
		// Red must follow Mathf.PingPong of time over 3 to one decimal, while blue stays 0.
		Assert.Equal(Mathf.PingPong(Time.time / 3, 1), Camera.main.backgroundColor.r, 1);
		Assert.Equal(0, Camera.main.backgroundColor.b);
		Assert.Equal(-5, follow.transform.position.x, 1);
		Assert.Equal(1, follow.transform.forward.x, 2);
		Assert.Equal(15, ahead.position.z);
		Assert.Equal(0, aside.position.z);
		Assert.Equal(315, spin.eulerAngles.z, 1);
		Assert.False(CharacterMovement.jump);
		Assert.InRange(walker.transform.position.x, 0.4f, 0.5f);
		Assert.True(walker.transform.position.y > 1.5f);
		Play.Run("wait 0.6");
		Assert.NotEqual(glow, Play.Find<GUITexture>("MenuPlay").texture);

		Game(2, 1);
		Transform coin = GameObject.Find("Coin").transform, wheel = GameObject.Find("Wheel").transform;
		float angle = coin.eulerAngles.y;
		Vector3 spoke = wheel.forward;
		Play.Run("wait 0.3");
		// A dot of 0 puts the wheel at right angles to where it pointed 0.3 s before, and the
		// coin's 27 degrees in 0.3 s is 90 a second.
		Assert.Equal(0, Vector3.Dot(spoke, wheel.forward), 2);
		Assert.Equal(27, Mathf.DeltaAngle(angle, coin.eulerAngles.y), 1);
		// The road's texture offset trails twice the elapsed time by at most 0.1.
		Assert.InRange(Time.time * 2 - GameObject.Find("Road").renderer.material.mainTextureOffset.y, 0, 0.1f);
		Play.Run("swipe left");
		Until(() => Gm._uimanager.missionFail.activeSelf);
		GUIText shadow = Play.Find<GUIText>("ScoreShadow");
		Assert.Equal("400", shadow.text);
		Assert.Equal(Text("Score"), shadow.text);
	}
}
