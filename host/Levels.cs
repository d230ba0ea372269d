/*
 * Builds each scene of the game in code and registers it with Engine under a name, along with one
 * prefab. Small helpers create a named GameObject at a local position and add a GUI texture, GUI
 * text, box collider, camera or slide to it. The level methods then wire the resulting components
 * into the fields that the game scripts read. Elements that start off screen are placed a screen
 * away and given a MoveUIBase, whose two places let ButtonAnims and the managers bring them in.
 */
using UnityEngine;

/// <summary>
/// The game's levels and prefabs, built from the project's own components with their fields set as
/// the inspector would. GUI positions are viewport coordinates; art is a named blank placeholder.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Each level is passed as a method group, not called, so registering builds no objects;
	/// Player.Start loads level 0 right after this.
	/// </summary>
	public static void Register()
	{
		Engine.AddLevel("Splash", Splash);
		Engine.AddLevel("Menu", Menu);
		Engine.AddLevel("Loading", Loading);
		Engine.AddLevel("Garage", Garage);
		Engine.AddLevel("GameScene1", GameScene1);
		Engine.AddPrefab("Prefabs/MenuAd", MenuAd);
	}

	/// <summary>
	/// The position is local, so a child's world place is its parent's plus (x, y, z); the
	/// off-screen pages rely on this to move all their children at once.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// A 1x1 texture that carries the given name; Player.Show prints texture names, so each Tex is
	/// listed under its own object's name.
	/// </summary>
	static Texture Art(string name) { return new Texture2D(1, 1) { name = name }; }
	static GUITexture Tex(string name, Transform parent, float x, float y, float w = 120, float h = 50, float z = 1)
	{
		GUITexture t = Obj(name, parent, x, y, z).AddComponent<GUITexture>();
		// With a zero scale, a GUITexture's size comes only from pixelInset, so it is w by h
		// pixels at any screen size.
		t.transform.localScale = Vector3.zero;
		t.texture = Art(name);
		// The inset (-w/2, -h/2) centres the texture on the viewport point (x, y); the defaults
		// give (-60, -25, 120, 50). z orders drawing, so higher z draws over lower.
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return t;
	}
	static GUIText Text(string name, Transform parent, float x, float y)
	{
		GUIText t = Obj(name, parent, x, y, 1).AddComponent<GUIText>();
		t.transform.localScale = Vector3.zero;
		return t;
	}
	// The element stands at its start place; the other place is (x, y).
	static MoveUIBase Slide(Component c, float x, float y, bool startsOnScreen)
	{
		MoveUIBase m = c.gameObject.AddComponent<MoveUIBase>();
		// Both places are taken from transform.position rather than localPosition, and the element
		// keeps its own z. Example: the title at (0.5, 0.85), given (0.5, 1.3, true), gets
		// onScreenPos (0.5, 0.85) and offScreenPos (0.5, 1.3).
		Vector3 here = c.transform.position, there = new Vector3(x, y, here.z);
		m.onScreenPos = startsOnScreen ? here : there;
		m.offScreenPos = startsOnScreen ? there : here;
		return m;
	}
	static GameObject Body(string name, Transform parent, float x, float y, float z, Vector3 size, string tag = "Untagged", bool trigger = true)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.tag = tag;
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = size;
		// Triggers by default; only the ground, the player car and the obstacle pass false and are
		// solid.
		c.isTrigger = trigger;
		return go;
	}
	static Camera MainCamera(float x, float y, float z, bool orthographic)
	{
		GameObject go = Obj("Main Camera", null, x, y, z);
		// Camera.main finds the camera by this tag, and GUIClickEvent hit-tests presses through
		// this camera's GUILayer, so GUI taps in a level depend on both.
		go.tag = "MainCamera";
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = orthographic;
		go.AddComponent<GUILayer>();
		return cam;
	}
	static void ClickEvents()
	{
		// Only Menu, Garage and GameScene1 call this; Splash and Loading get no click handling.
		Obj("GUIClickEvents", null, 0, 0, 0).AddComponent<GUIClickEvent>();
		Obj("ClickEventManager", null, 0, 0, 0).AddComponent<ClickEventManager>();
	}
	static Texture[] Arts(string name)
	{
		// Always five, named name1 to name5 (e.g. CarName1 to CarName5), one for each of the
		// garage's five cars or missions.
		Texture[] all = new Texture[5];
		for (int i = 0; i < 5; i++)
			all[i] = Art(name + (i + 1));
		return all;
	}
	// A store page: b1-b6 on a panel that slides up from below and scrolls by drag, over a backdrop
	// that covers the screen while the store is open and takes the taps beside its buttons.
	static ButtonAnims Store(string name)
	{
		GameObject page = Obj(name, null, 0, 0, 0);
		// A local y of -1 puts the panel and every button one screen down, so Slide records (0,
		// -1, 2) as the off place and (0, 0, 2) as the on place. The panel's z of 2 adds to its
		// children's, so the backdrop draws at 2 and the buttons at 3.
		GameObject panel = Obj("Store", page.transform, 0, -1, 2);
		Tex("StoreBackdrop", panel.transform, 0.5f, 0, 800, 960, 0);
		Slide(panel.transform, 0, 0, false);
		panel.AddComponent<SwipeScript>()._max = 0.5f;
		store s = panel.AddComponent<store>();
		GUITexture[] b = new GUITexture[6];
		for (int i = 0; i < 6; i++)
			b[i] = Tex("b" + (i + 1), panel.transform, i < 3 ? 0.25f : 0.75f, 0.75f - (i % 3) * 0.25f, 200, 80);
		s.b1 = b[0]; s.b2 = b[1]; s.b3 = b[2]; s.b4 = b[3]; s.b5 = b[4]; s.b6 = b[5];
		// The ButtonAnims sits on the page root, so its CallAllAnims and ReverseAll reach the
		// panel's slide and any slide added under the page later.
		return page.AddComponent<ButtonAnims>();
	}

	static void Splash()
	{
		// Splash has no GUI and no click handling: only an orthographic camera and the objects
		// carrying DaldaLorAdsManager and DaldaLorInApps, with eight purchasable IDs.
		MainCamera(0, 0, -10, true);
		Obj("DaldaLorAdsManager", null, 0, 0, 0).AddComponent<DaldaLorAdsManager>();
		Obj("DaldaLorInApps", null, 0, 0, 0).AddComponent<DaldaLorInApps>().allSkus = new string[] {
			"gold_pack_1", "gold_pack_2", "gold_pack_3", "gold_pack_4", "gold_pack_5", "gold_pack_6", "unlock_all_cars", "unlock_all_levels" };
	}

	static GameObject MenuAd()
	{
		// A prefab factory: each call builds a new root whose image and close button are trigger
		// boxes held by the handler.
		GameObject root = Obj("MenuAd", null, 0, 0, 0);
		MenuAdButtonHandler handler = root.AddComponent<MenuAdButtonHandler>();
		handler.MenuAd = Body("MenuAdImage", root.transform, 0, 0, 0, Vector3.one);
		handler.MenuAd.AddComponent<MeshRenderer>();
		handler.CloseButton = Body("CloseButton", root.transform, 0, 4, -1, Vector3.one);
		handler.CloseButton.AddComponent<MeshRenderer>();
		return root;
	}

	static void Menu()
	{
		ColorValue colors = MainCamera(0, 0, -10, true).gameObject.AddComponent<ColorValue>();
		colors._red = new ColorValues();
		colors._green = new ColorValues();
		colors._blue = new ColorValues();
		colors.blinkRed = true;
		Obj("UnlockSetter", null, 0, 0, 0).AddComponent<UnlockSetter>();
		ClickEvents();
		MenuManager m = Obj("MenuManager", null, 0, 0, 0).AddComponent<MenuManager>();
		m.withoutLightImage = Slide(Tex("Lights", null, 0.5f, 0.5f, 800, 480, 0), 0.5f, 0.5f, true);
		m._title = Slide(Tex("Title", null, 0.5f, 0.85f, 400, 80), 0.5f, 1.3f, true);
		m._topbar = Slide(Tex("TopBar", null, 0.5f, 0.96f, 800, 30), 0.5f, 1.2f, true);
		m.totalMoney = Text("TotalMoney", null, 0.7f, 0.99f);
		m.totalGold = Text("TotalGold", null, 0.85f, 0.99f);

		m._menu = Obj("MenuPage", null, 0, 0, 0).AddComponent<ButtonAnims>();
		Transform page = m._menu.transform;
		GUITexture play = Tex("MenuPlay", page, 0.5f, 0.6f, 200, 80);
		PlayButtonGlow glow = play.gameObject.AddComponent<PlayButtonGlow>();
		glow._play = new Texture[] { play.texture, Art("MenuPlayGlow") };
		glow._targetTexture = play;
		Slide(play, 0.5f, -0.5f, true);
		string[] buttons = { "settings", "OutStore", "promo code", "more games", "Restart" };
		// Five bottom buttons at x 0.1, 0.3, 0.5, 0.7 and 0.9, each with its off place at y -0.3,
		// below the screen.
		for (int i = 0; i < buttons.Length; i++)
			Slide(Tex(buttons[i], page, 0.1f + i * 0.2f, 0.1f), 0.1f + i * 0.2f, -0.3f, true);
		GUITexture noadz = Tex("noads", page, 0.2f, 0.4f), rateuz = Tex("rateus", page, 0.8f, 0.4f);
		Slide(noadz, 0.2f, -0.3f, true).gameObject.AddComponent<noads>().noadz = noadz;
		Slide(rateuz, 0.8f, -0.3f, true).gameObject.AddComponent<rateus>().rateuz = rateuz;
		m._infoButton = Slide(Tex("credit", null, 0.1f, 0.25f), 0.1f, -0.3f, true);

		m._settings = Obj("SettingsPage", null, 0, 0, 0).AddComponent<ButtonAnims>();
		// Settings elements start at y -0.5, below the screen, and their on places are at y 0.5;
		// the SOUND label at z 2 draws over the sound button at the same spot.
		GUITexture sound = Tex("AudioEffect", m._settings.transform, 0.4f, -0.5f, 80, 80);
		AudioEffect effect = sound.gameObject.AddComponent<AudioEffect>();
		effect.soundOn = Art("SoundOn");
		effect.soundOff = Art("SoundOff");
		Slide(sound, 0.4f, 0.5f, false);
		Slide(Tex("SOUND", m._settings.transform, 0.4f, -0.5f, 80, 80, 2), 0.4f, 0.5f, false);
		Slide(Tex("SettingsHome", m._settings.transform, 0.6f, -0.5f), 0.6f, 0.5f, false);

		m.store = Store("StorePage");
		// StoreBack starts left of the screen at x -0.2 and is not under the store page's root, so
		// that page's ButtonAnims does not move it; it is reached only through backButton.
		m.backButton = Slide(Tex("StoreBack", null, -0.2f, 0.9f, 80, 50, 3), 0.08f, 0.9f, false);

		// The credits page starts one screen to the right at x 1 and slides to x 0; its children
		// keep their offsets, so CreditsPanel ends up at (0.5, 0.5).
		GameObject info = Obj("CreditsInfo", null, 1, 0, 0);
		m._info = Slide(info.transform, 0, 0, false);
		Tex("CreditsPanel", info.transform, 0.5f, 0.5f, 500, 400);
		m.infoBackButton = Tex("infoBack", info.transform, 0.85f, 0.85f, 80, 50, 2);
		m.credits = Obj("Credits", null, 0.5f, 0, 1);
		m.credits.AddComponent<GUIText>().text = "Credits";
		m.credits.AddComponent<SwipeForCredits>()._max = 4;
	}

	static void Loading()
	{
		MainCamera(0, 0, -10, true);
		// global:: is needed because, inside this method, the name Loading refers to the method
		// itself.
		global::Loading l = Obj("Loading", null, 0, 0, 0).AddComponent<global::Loading>();
		l._loadingText = Text("LoadingText", null, 0.45f, 0.6f);
		l.car = Tex("LoadingCar", null, 0, 0.3f, 100, 50);
		// This inset replaces Tex's centring: the car's left edge is 50 pixels right of x 0, and
		// its bottom sits on y 0.3.
		l.car.pixelInset = new Rect(50, 0, 100, 50);
		l.roadSkidMark = Tex("SkidMark", null, 0, 0.28f, 0, 0);
		// The skid mark is created at 0 by 0 pixels, is 500 by 10 once this inset is set, and
		// starts hidden.
		l.roadSkidMark.pixelInset = new Rect(50, 0, 500, 10);
		l.roadSkidMark.enabled = false;
	}

	static void Garage()
	{
		Obj("UnlockSetter", null, 0, 0, 0).AddComponent<UnlockSetter>();
		// The five car models are built as children of CarStand, which MenuCamera is given as its
		// target.
		Transform stand = Obj("CarStand", null, 0, 0, 0).transform;
		GameObject cam = MainCamera(0, 2, -5, false).gameObject;
		GarageTuto tuto = cam.AddComponent<GarageTuto>();
		GarageUIController g = cam.AddComponent<GarageUIController>();
		MenuCamera orbit = cam.AddComponent<MenuCamera>();
		orbit.target = stand;
		orbit.yOffset = 2;
		orbit.speed = 1;
		ClickEvents();
		tuto.steps = new GUITexture[5];
		for (int i = 0; i < 5; i++)
			tuto.steps[i] = Tex("TutoStep" + (i + 1), null, 0.5f, 0.8f, 300, 40, 5);
		g.cars = new GameObject[5];
		for (int i = 0; i < 5; i++)
			(g.cars[i] = Obj("Car" + (i + 1), stand, 0, 0, 0)).AddComponent<MeshRenderer>();
		g.carNames = Arts("CarName");
		g.carDetails = Arts("CarDetail");
		g.buyCoins = Arts("BuyCash");
		g.buyGold = Arts("BuyGold");
		// Index i is car i + 1 in both price lists; car 3 costs 6000 money or 15 gold.
		g.carCostMoney = new int[] { 2000, 4000, 6000, 8000, 10000 };
		g.carCostGold = new int[] { 5, 10, 15, 20, 25 };

		Tex("MissionBack", null, 0.06f, 0.92f, 80, 50, 3);
		Tex("GarageOutStore", null, 0.94f, 0.92f, 80, 50, 3);
		g.totalGold = Text("TotalGold", null, 0.6f, 0.98f);
		g.totalMoney = Text("TotalMoney", null, 0.75f, 0.98f);
		g.totalStars = Text("TotalStars", null, 0.45f, 0.98f);
		g.unlckallcarz = Tex("unlck", null, 0.94f, 0.78f, 80, 50);
		g.unlckallcarz.gameObject.AddComponent<unlck>().unlckallcrz = g.unlckallcarz;
		// unlckalllevels sits at y 1.2, above the screen, and gets no slide here.
		g.unlckallmissions = Tex("unlckalllevels", null, 0.94f, 1.2f, 80, 50);
		g.unlckallmissions.gameObject.AddComponent<unlckalllevels>().alllevels = g.unlckallmissions;
		g.glowEffect = Tex("Glow", null, 0.25f, 0.5f, 220, 120, 0).gameObject;
		g.glowEffect.SetActive(false);

		GameObject stars = Obj("StarsPanel", null, 0, 0.5f, 0);
		g.stunRunStars = Text("StuntRunStars", stars.transform, 0.05f, 0.85f);
		g.getAwayStars = Text("GetAwayStars", stars.transform, 0.15f, 0.85f);
		g.destructionStars = Text("DestructionStars", stars.transform, 0.25f, 0.85f);
		g.carName = Tex("CarName", null, -0.5f, 0.7f, 200, 50);
		g.carPowerVal = Text("CarPower", null, -0.5f, 0.62f);
		// StarsPanel sits half a screen up, which lifts its texts from y 0.85 to 1.35, and its
		// slide brings it down to 0. carName and carPowerVal start at x -0.5 and come in to x 0.2
		// and 0.15.
		g._animationParents = new MoveUIBase[] { Slide(stars.transform, 0, 0, false), Slide(g.carName, 0.2f, 0.7f, false), Slide(g.carPowerVal, 0.15f, 0.62f, false) };

		g.carSelectionPage = Obj("CarSelectionPage", null, 0, 0, 0);
		Transform sel = g.carSelectionPage.transform;
		Tex("CarBack", sel, 0.07f, 0.5f, 80, 80);
		Tex("CarFront", sel, 0.93f, 0.5f, 80, 80);
		g.playButton = Tex("CarSelectionPlay", sel, 0.88f, 0.25f);
		g.carDetailMain = Tex("CarDetail", sel, 0.8f, 0.68f, 200, 80);
		g.buyDetailMain = Tex("BuyCash", sel, 0.72f, 0.35f);
		g.goldDetailMain = Tex("BuyGold", sel, 0.88f, 0.35f);
		g.carImagesDown = new GameObject[5];
		for (int i = 0; i < 5; i++)
			g.carImagesDown[i] = Tex("CAR" + (i + 1), sel, 0.5f + 0.3f * i, 0.1f, 160, 80).gameObject;

		g.missionSelctionPage = Obj("MissionSelectionPage", null, 0, 0, 0).AddComponent<ButtonAnims>();
		Transform ms = g.missionSelctionPage.transform;
		MissionSelectionBars bars = ms.gameObject.AddComponent<MissionSelectionBars>();
		string[] themes = { "StuntRun", "GetAway", "Destruction" };
		GUITexture[] bar = new GUITexture[3];
		for (int i = 0; i < 3; i++) {
			// Tile i sits at x 0.25, 0.5 or 0.75 and comes up from y -0.5 to 0.5; its bar goes
			// from y -0.7 to 0.3, just under the tile.
			Slide(Tex(themes[i], ms, 0.25f + 0.25f * i, -0.5f, 160, 100), 0.25f + 0.25f * i, 0.5f, false);
			bar[i] = Tex("Bar" + (i + 1), ms, 0.25f + 0.25f * i, -0.7f, 160, 10);
			// This inset puts the bar's bottom on its position and its left edge 80 pixels left of
			// it, in place of Tex's centring.
			bar[i].pixelInset = new Rect(-80, 0, 160, 10);
			Slide(bar[i], 0.25f + 0.25f * i, 0.3f, false);
		}
		bars.bar1 = bar[0]; bars.bar2 = bar[1]; bars.bar3 = bar[2];

		g.missionInfoPage = Obj("MissionInfoPage", null, 0, 0, 0).AddComponent<ButtonAnims>();
		Transform mi = g.missionInfoPage.transform;
		MissionInfoPage p = mi.gameObject.AddComponent<MissionInfoPage>();
		Slide(Tex("PrevMission", mi, 0.06f, -0.5f, 80, 80), 0.06f, 0.5f, false);
		Slide(Tex("NextMission", mi, 0.94f, -0.5f, 80, 80), 0.94f, 0.5f, false);
		// InfoParent starts one screen down at local y -1; its children get no slides of their own
		// and move with it.
		p.infoParent = Obj("InfoParent", mi, 0, -1, 0);
		Slide(p.infoParent.transform, 0, 0, false);
		Transform ip = p.infoParent.transform;
		p.title = new GUITexture[] { Tex("StuntRunTitle", ip, 0.5f, 0.85f), Tex("GetAwayTitle", ip, 0.5f, 0.85f), Tex("DestructionTitle", ip, 0.5f, 0.85f) };
		p.missionsTitle = Tex("MissionTitle", ip, 0.5f, 0.75f);
		p.missions = Arts("Mission");
		p.missionReward = Text("MissionReward", ip, 0.3f, 0.65f);
		p.objective = Text("Objective", ip, 0.3f, 0.55f);
		p.star2Val = Text("Star2Value", ip, 0.55f, 0.4f);
		p.star3Val = Text("Star3Value", ip, 0.7f, 0.4f);
		p.star1 = Tex("Star1", ip, 0.4f, 0.33f, 40, 40);
		p.star2 = Tex("Star2", ip, 0.55f, 0.33f, 40, 40);
		p.star3 = Tex("Star3", ip, 0.7f, 0.33f, 40, 40);
		p.locked = Tex("Locked", ip, 0.5f, 0.15f);
		p.playButton = Tex("MissionPlay", ip, 0.5f, 0.15f, 120, 50, 2);
		// These texts match GameManager's stuntTargets and destructionTargets by level index.
		p.stuntLevelsObj = new string[] { "Do 1 Jump", "Do 2 Jumps", "Do 3 Jumps", "Do 4 Jumps", "Do 5 Jumps" };
		p.destructLevelsObj = new string[] { "Hit 2 Cars", "Hit 4 Cars", "Hit 6 Cars", "Hit 8 Cars", "Hit 10 Cars" };

		g.storePage = Store("GarageStorePage");
	}

	static void GameScene1()
	{
		GameManager gm = Obj("GameManager", null, 0, 0, 0).AddComponent<GameManager>();
		gm._carSpeed = 40;
		// GameManager.Start indexes these targets by level number minus one, so level 2 of theme 3
		// needs 4 hits.
		gm.stuntTargets = new int[] { 1, 2, 3, 4, 5 };
		gm.destructionTargets = new int[] { 2, 4, 6, 8, 10 };
		gm.crashSnd = gm.gameObject.AddComponent<AudioSource>();
		gm.crashSnd.clip = new AudioClip { name = "Crash" };
		// Each field gets whatever the variable in Particle holds once AddPrefab returns.
		gm._blastParticle = Particle("Blast");
		gm._jumpParticle = Particle("JumpParticle");
		gm._hitParticle1 = Particle("HitParticle1");
		gm._hitParticle2 = Particle("HitParticle2");
		gm._collectParticle = Particle("CollectParticle");
		ClickEvents();

		// The solid ground is 2400 long and centred on z 1000, so it spans z -200 to 2200,
		// covering everything from the police cars at -30 to the end trigger at 1700.
		Body("Ground", null, 0, -1, 1000, new Vector3(40, 1, 2400), "Untagged", false);
		GameObject road = Obj("Road", null, 0, -0.5f, 1000);
		road.AddComponent<MeshRenderer>();
		TextureAnimation scroll = road.AddComponent<TextureAnimation>();
		scroll.yAxis = true;
		scroll.scrollSpeed = 2;
		Transform player = Obj("Player", null, 0, 0, 0).transform;
		player.gameObject.AddComponent<MoveObject>();
		GameObject car = Body("Car", player, 0, 0, 0, new Vector3(2, 1, 4), "Player", false);
		// Unity sends trigger events only when one side has a Rigidbody; this kinematic one lets
		// the car's contacts with the road's triggers be reported without physics moving it.
		car.AddComponent<Rigidbody>().isKinematic = true;
		car.AddComponent<TriggerScriptForcar>();
		CarController cc = car.AddComponent<CarController>();
		cc._state = CarController.CarState.normal;
		// The lane targets at x -7 and 7 match the outer lanes used by the traffic, the bus, the
		// obstacle and the police cars; the middle lane is x 0.
		cc.leftTarget = Obj("LeftTarget", car.transform, -7, 0, 0);
		cc.rightTarget = Obj("RightTarget", car.transform, 7, 0, 0);
		cc.leftParticle = Obj("LeftParticle", car.transform, -1, 0, -2);
		cc.rightParticle = Obj("RightParticle", car.transform, 1, 0, -2);
		gm.cars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// All five models are built, and GameManager.Start keeps only cars[currentlyUsingCar -
			// 1] active; car 2, for example, leaves CarModel2.
			gm.cars[i] = Obj("CarModel" + (i + 1), car.transform, 0, 0, 0);
			Obj("Wheel", gm.cars[i].transform, 1, -0.5f, 1.5f).AddComponent<Wheels>().speed = 10;
		}

		// The camera starts 15 up and 25 behind the car at the origin, the same yOffset and
		// distance that CameraFollow is given.
		Camera cam = MainCamera(0, 15, -25, false);
		gm._cameraFollow = cam.gameObject.AddComponent<CameraFollow>();
		gm._cameraFollow.target = car.transform;
		gm._cameraFollow.distance = 25;
		gm._cameraFollow.yOffset = 15;
		gm.introCam = new GameObject[4];
		for (int i = 0; i < 4; i++)
			(gm.introCam[i] = Obj("IntroCam" + (i + 1), null, 0, 10, -20)).SetActive(false);
		ShadowFollow shadow = Obj("Shadow", null, 0, -0.4f, 0).AddComponent<ShadowFollow>();
		shadow._target = car.transform;
		shadow.y = -0.4f;
		gm._tailRenderParent = Obj("Trails", null, 0, 0, 0);
		Obj("Trail", gm._tailRenderParent.transform, 0, 0.5f, 37).AddComponent<TailRendererFollow>().target = car;

		Body("StartTrigger", null, 0, 0, 20, new Vector3(40, 10, 4), "StartTrigger");
		TutoManager hints = Obj("TutoManager", null, 0, 0, 0).AddComponent<TutoManager>();
		hints._handSymbol = Tex("Hand", null, 0.5f, 0.4f, 60, 60, 5).gameObject;
		hints._handSymbol.guiTexture.enabled = false;
		gm.tutorials = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			gm.tutorials[i] = Body("Tutorial" + (i + 1), null, 0, 0, 60 + 40 * i, new Vector3(40, 10, 4));
			// The tutorial triggers at z 60, 100 and 140 take TutoTypes values 0, 1 and 2;
			// GameManager.Start disables them all once the tutorial is marked as shown.
			gm.tutorials[i].AddComponent<Tutorials>()._type = (TutoTypes)i;
		}
		// Five coins in one boost: only the first adds speed.
		for (int i = 0; i < 5; i++)
			Body("Coin", null, 0, 0, 200 + 8 * i, new Vector3(2, 2, 2), "Coin").AddComponent<RotateSelf>().speed = 90;
		// The first jumper at z 240 comes just after the coins, which run from z 200 to 232 in
		// steps of 8.
		Jumper(240);
		// Single cars stand in lanes 7, -7 and 0 before the obstacle; the numbering continues from
		// 5 past it.
		Traffic("BackGroundCar1", 7, 320);
		Traffic("BackGroundCar2", -7, 360);
		Traffic("BackGroundCar3", 0, 420);
		Traffic("BackGroundCar4", 0, 530);
		Obj("Bus", null, 7, 0, 480).AddComponent<Bus>()._speed = 15;
		Body("Board", null, 0, 2, 520, new Vector3(10, 4, 1)).AddComponent<BoardBlast>();
		Body("Rotater", null, 0, 0, 560, new Vector3(40, 10, 4)).AddComponent<Rotater>();
		Body("Obstacle", null, -7, 0, 620, new Vector3(4, 2, 10), "Obstacle", false).AddComponent<Obstacle>().gameObject.layer = LayerMask.NameToLayer("Obstacle");
		// Two police cars wait 30 units behind the start, one in each outer lane.
		for (int i = 0; i < 2; i++)
			Obj("PoliceCar" + (i + 1), null, i == 0 ? -7 : 7, 0, -30).AddComponent<PoliceCar>();
		// Past the obstacle: eight more cars in lane 0, two waiting behind each jumper until the player jumps it.
		float[] traffic = { 640, 660, 870, 890, 1120, 1140, 1350, 1370 };
		for (int i = 0; i < traffic.Length; i++)
			Traffic("BackGroundCar" + (i + 5), 0, traffic[i]);
		// Jumpers at z 700, 950, 1200 and 1450, each one past a pair of cars from the list above.
		for (int i = 0; i < 4; i++)
			Jumper(700 + 250 * i);
		// The end trigger lies 250 units past the last jumper at 1450.
		Body("EndTrigger", null, 0, 0, 1700, new Vector3(40, 10, 4), "EndTrigger");

		UiElementsManager ui = Obj("UiElementsManager", null, 0, 0, 0).AddComponent<UiElementsManager>();
		gm._uimanager = ui;
		ui.playAreaElements = Obj("PlayArea", null, 0, 0, 0);
		Transform hud = ui.playAreaElements.transform;
		ui.objectiveTitle = Tex("ObjectiveTitle", hud, 0.1f, 0.95f);
		ui.objective = Text("Objective", hud, 0.2f, 0.97f);
		ui.score = Text("Score", hud, 0.5f, 0.97f);
		ui.speed = Text("Speed", hud, 0.8f, 0.97f);
		ui.distance = Text("Distance", hud, 0.8f, 0.9f);
		ui.missionPause = Obj("PausePage", null, 0, 0, 0);
		Tex("resume", ui.missionPause.transform, 0.5f, 0.5f);

		ui.missionFail = Obj("FailPage", null, 0, 0, 0);
		// Kept inactive so that GameFail enabling the page is what starts its on-enable work.
		ui.missionFail.SetActive(false);
		Transform fail = ui.missionFail.transform;
		Result(fail, false);
		fail.gameObject.AddComponent<ad>();
		Tex("retry", fail, 0.3f, 0.15f);
		Tex("Home", fail, 0.5f, 0.15f);
		Tex("GarageOutStorePlayArea", fail, 0.7f, 0.15f);
		Text("ScoreShadow", fail, 0.5f, 0.97f).gameObject.AddComponent<OnEnableSetScore>().target = ui.score;

		ui.missionComplete = Obj("CompletePage", null, 0, 0, 0).AddComponent<ButtonAnims>();
		// Result builds the complete page one screen down; GameCompleted's CallAllAnims brings it
		// up.
		ui._missionCompPage = Result(ui.missionComplete.transform, true);
		ui.storePage = Store("PlayAreaStorePage");
		// PlayAreaBack is a child of the store page, so, unlike the menu's StoreBack, it moves
		// with that page's ButtonAnims.
		Slide(Tex("PlayAreaBack", ui.storePage.transform, -0.2f, 0.9f, 80, 50, 3), 0.08f, 0.9f, false);
	}

	static GameObject Particle(string name)
	{
		GameObject particle = null;
		// The lambda assigns the captured local, so the return value is the created object if the
		// factory has run by the time AddPrefab returns, and null otherwise.
		Engine.AddPrefab("Particles/" + name, () => particle = new GameObject(name));
		return particle;
	}

	static void Jumper(float z)
	{
		// A 30-wide trigger across the road, and a second one tagged JumperParticle 4 units
		// further on; Jumper(700) puts them at z 700 and 704.
		Body("Jumper", null, 0, 0, z, new Vector3(30, 1, 4), "Jumper");
		Body("JumperParticle", null, 0, 0, z + 4, new Vector3(30, 1, 2), "JumperParticle");
	}

	static void Traffic(string name, float lane, float z)
	{
		GameObject car = Obj(name, null, lane, 0, z);
		BackGroundCars b = car.AddComponent<BackGroundCars>();
		// Traffic speed is 20, against the player's _carSpeed of 40.
		b.speed = 20;
		b._mat = car.AddComponent<MeshRenderer>();
		b._mat.materials = new Material[] { new Material(), new Material() };
		b._color = new Color(0, 0, 1);
		// Three trigger boxes around the car, sides 1.5 out tagged Side and the back 2 behind
		// tagged BackSide, so contacts can be told apart by tag.
		b._leftColl = Body("LeftSide", car.transform, -1.5f, 0, 0, new Vector3(0.5f, 1, 3), "Side").collider;
		b._rightColl = Body("RightSide", car.transform, 1.5f, 0, 0, new Vector3(0.5f, 1, 3), "Side").collider;
		b._backColl = Body("BackSide", car.transform, 0, 0, -2, new Vector3(2, 1, 0.5f), "BackSide").collider;
	}

	// A mission end page: the totals and, for a completed mission, the stars and the next button; it slides up from below.
	static MissionCompleteandFail Result(Transform page, bool complete)
	{
		// A complete page is built one screen down and each of its children later slides up by 1;
		// a fail page is built in place with no slides, its stars disabled and no next button.
		float y = complete ? -1 : 0;
		MissionCompleteandFail r = page.gameObject.AddComponent<MissionCompleteandFail>();
		r.missionComplete = complete;
		r.missionRewards = Text("MissionRewards", page, 0.5f, y + 0.7f);
		r.speedBonus = Text("SpeedBonus", page, 0.5f, y + 0.62f);
		r.jumpBonus = Text("JumpBonus", page, 0.5f, y + 0.54f);
		r.total = Text("Total", page, 0.5f, y + 0.44f);
		// Drawn 0.005 right of and below Total, so it shows just beside it.
		r.totalShadow = Text("TotalShadow", page, 0.505f, y + 0.435f);
		r.stars = new GUITexture[3];
		for (int i = 0; i < 3; i++) {
			r.stars[i] = Tex("Star" + (i + 1), page, 0.4f + 0.1f * i, y + 0.3f, 40, 40);
			r.stars[i].enabled = complete;
		}
		if (complete) {
			Tex("next", page, 0.5f, y + 0.15f);
			// GetComponentsInChildren includes the page's own Transform, which is skipped so that
			// the root does not slide. Example: Total at y -0.56 gets its on place at 0.44.
			foreach (Transform child in page.GetComponentsInChildren<Transform>())
				if (child != page)
					Slide(child, child.position.x, child.position.y + 1, false);
		}
		return r;
	}
}
