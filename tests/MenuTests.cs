/*
 * Runs the launch, Splash, Menu and Loading scenes through Play, covering the config download,
 * menu pages, menu ad, purchases and save defaults. Serve answers HTTP on localhost:8080 with
 * chosen bodies, so a test can make the main config succeed, fail over to the backup, or fall
 * through to the bundled GameConfig.xml. Config builds a valid body by putting a chosen id into
 * the bundled file. Restoring wraps the tests that rewrite EditorDetails.xml so the file is put
 * back even when an assertion throws. At checks that a sliding panel has finished at an end
 * position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static string Res(string file) { return Path.Combine(Application.dataPath, "Resources", file); }
	/// <summary>
	/// Replaces every occurrence of the bundled id, so Config("1_a_b_0") makes the launch log
	/// "current id info : 1_a_b_0".
	/// </summary>
	static string Config(string st) { return File.ReadAllText(Res("GameConfig.xml")).Replace("0_a_b_1", st); }

	// Serves /config.xml, /backup.xml and the menu ad image (null or false: 404) on localhost:8080 until disposed.
	static HttpListener Serve(string config, string backup, bool image)
	{
		HttpListener http = new HttpListener();
		http.Prefixes.Add("http://localhost:8080/");
		http.Start();
		// The accept loop runs on a pool thread. GetContext blocks until a request comes, and it
		// throws once the listener is disposed, which ends the loop through the empty catch.
		Task.Run(() => {
			try {
				while (true) {
					HttpListenerContext c = http.GetContext();
					string path = c.Request.Url.AbsolutePath;
					// Unknown paths and null bodies both give a 404. The image path answers only
					// when image is true.
					string body = path == "/config.xml" ? config : path == "/backup.xml" ? backup : path == "/menuad_landscape.png" && image ? "png" : null;
					c.Response.StatusCode = body == null ? 404 : 200;
					// A 404 still writes an empty body before the response is closed.
					byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
					c.Response.OutputStream.Write(bytes, 0, bytes.Length);
					c.Response.Close();
				}
			} catch (Exception) {
			}
		});
		return http;
	}

	static void At(string name, bool onScreen)
	{
		MoveUIBase m = Play.Find<MoveUIBase>(name);
		// This is exact Vector3 equality, so a panel still sliding after too short a wait fails
		// here.
		Assert.Equal(onScreen ? m.onScreenPos : m.offScreenPos, m.transform.position);
	}

	static void Restoring(string file, Action body)
	{
		// Reads the whole file first, so the finally block undoes any write inside body even when
		// body throws.
		string saved = File.ReadAllText(file);
		try {
			body();
		} finally {
			File.WriteAllText(file, saved);
		}
	}

	[Fact]
	public void ConfigAtLaunchLogsTheIdThenLoadsTheMenu()
	{
		// With nothing listening on the port, the bundled config's id and promo code are logged.
		string printed = Play.Start("wait 1.5");
		Assert.Contains("current id info : 0_a_b_1 :: PROMO2015", printed);
		// The launch is still on Splash at 1.5 s and reaches the Menu by 2.2 s.
		Assert.Equal("Splash", Application.loadedLevelName);
		Play.Run("wait 0.7");
		Assert.Equal("Menu", Application.loadedLevelName);
		// With the menu ad on, Restart loads the config again and shows the ad again.
		using (Serve(Config("1_a_b_0"), null, true)) {
			// Restart fetches the served config, which has the menu ad on, so the ad shows and
			// CloseButton returns to the Menu.
			Play.Run("tap Restart", "wait 0.5", "tap CloseButton", "wait 0.7");
			Assert.Equal("Menu", Application.loadedLevelName);
			// This second Restart runs while the listener is still up, so it fetches the config
			// again, and the ad is present after the listener closes.
			printed = Play.Run("tap Restart", "wait 0.5");
		}
		Assert.Contains("current id info : 1_a_b_0", printed);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MenuAdButtonHandler>());
		Play.Run("tap CloseButton", "wait 0.7");
		Assert.Equal("Menu", Application.loadedLevelName);
		// A page that is not XML counts as a failed download: the main URL's goes on to the backup, the backup's to the bundled file.
		using (Serve("<html><br></html>", Config("0_b_c_1"), false))
			printed = Play.Start("wait 2.5");
		Assert.Contains("current id info : 0_b_c_1", printed);
		Assert.Equal("Menu", Application.loadedLevelName);
		// The main URL gives a 404 and the backup is not XML, so the bundled id is logged.
		using (Serve(null, "<html><br></html>", false))
			printed = Play.Start("wait 2.5");
		Assert.Contains("current id info : 0_a_b_1", printed);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAdTapOpensTheMarketThenTheMenu()
	{
		// The first field is "1" and the image is served, so the ad is made as MenuAd(Clone).
		using (Serve(Config("1_a_b_0"), null, true))
			Play.Start("wait 0.5");
		MenuAdButtonHandler ad = Play.Find<MenuAdButtonHandler>("MenuAd(Clone)");
		// The texture takes the served file's name without its extension.
		Assert.Equal("menuad_landscape", ad.MenuAd.renderer.material.mainTexture.name);
		// Tapping the image logs the market link and reaches the Menu within 0.2 s.
		string printed = Play.Run("tap MenuAdImage", "wait 0.2");
		Assert.Contains("OpenURL: market://details?id=com.example.promogame", printed);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AdSettingsFileIsReadAtLaunchAndRewritten()
	{
		// The backup URL is read from EditorDetails.xml at launch. SaveAdDetails writes the
		// current AdIDs values back, and a launch on the rewritten file still reaches the Menu.
		Restoring(Res("EditorDetails.xml"), () => {
			Play.Start();
			Assert.Equal("http://localhost:8080/backup.xml", AdIDs.Backup_XML_Url);
			AdIDs.NextLevelLoadTime = 0.5f;
			DaldaLorReadXML.SaveAdDetails();
			Assert.Contains("<LevelLoadTime>0.5</LevelLoadTime>", File.ReadAllText(Res("EditorDetails.xml")));
			Play.Start("wait 1");
			Assert.Equal("Menu", Application.loadedLevelName);
		});
	}

	[Fact]
	public void FirstRunWritesTheDefaultSave()
	{
		// With no save, the first run writes 5 gold, no cars, car 1 in use and the tutorial not
		// shown, both to prefs and to the statics.
		Play.Start("wait 3.5");
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal("0_0_0_0_0_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentlyUsingCar"));
		Assert.Equal("false", PlayerPrefs.GetString("GarageTutorialShown"));
		Assert.Equal(5, StaticVariables.totalGameGold);
		Assert.Equal("0_0_0_0_0_", StaticVariables.unlockedCarString);
	}

	[Fact]
	public void MenuPagesSlideInAndOut()
	{
		Play.Start("wait 3.5");
		GUITexture lights = Play.Find<GUITexture>("Lights");
		// The Lights alpha is 0.5 on the first Menu page, 0 after returning from settings and 0.25
		// after returning from credits.
		Assert.Equal(0.5f, lights.color.a);
		Assert.Equal("5", Play.Find<GUIText>("TotalGold").text);
		Assert.Equal("0", Play.Find<GUIText>("TotalMoney").text);
		// Settings slides its own controls on screen and the main buttons off.
		Play.Run("tap settings", "wait 1");
		At("AudioEffect", true);
		At("SettingsHome", true);
		At("StoreBack", true);
		At("MenuPlay", false);
		At("credit", false);
		Play.Run("tap SettingsHome", "wait 1");
		At("AudioEffect", false);
		At("MenuPlay", true);
		Assert.Equal(0f, lights.color.a);
		// Credits creates a Credits object, and infoBack removes it again.
		Play.Run("tap credit", "wait 1.5");
		At("CreditsInfo", true);
		Assert.NotNull(GameObject.Find("Credits"));
		Play.Run("tap infoBack", "wait 1");
		At("CreditsInfo", false);
		At("credit", true);
		Assert.Null(GameObject.Find("Credits"));
		Assert.Equal(0.25f, lights.color.a);
	}

	[Fact]
	public void SoundButtonSwitchesTextureAndVolume()
	{
		Play.Start("wait 3.5", "tap settings", "wait 1", "tap SOUND");
		// SOUND switches a static flag, the button texture and the global AudioListener volume;
		// after a restart the texture still shows off.
		Assert.True(StaticVariables.soundOff);
		Assert.Equal("SoundOff", Play.Find<GUITexture>("AudioEffect").texture.name);
		Assert.Equal(0f, AudioListener.volume);
		Play.Run("tap SettingsHome", "wait 1", "tap Restart", "wait 3.5");
		Assert.Equal("SoundOff", Play.Find<GUITexture>("AudioEffect").texture.name);
		Play.Run("tap settings", "wait 1", "tap SOUND");
		Assert.Equal("SoundOn", Play.Find<GUITexture>("AudioEffect").texture.name);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void PromoCodeUnlocksEverything()
	{
		// The promo code sets both the saved strings and the statics at once, with no restart.
		Play.Start("wait 3.5", "tap promo code");
		Assert.Equal("1_1_1_1_1_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.Equal("true", PlayerPrefs.GetString("UnlockedAllLevels"));
		Assert.Equal("1_1_1_1_1_", StaticVariables.unlockedCarString);
		Assert.Equal("true", StaticVariables.unlockedAllLevels);
	}

	[Fact]
	public void OutsideLinksOpenTheMarket()
	{
		// Each link shows up as an OpenURL line in the output.
		string printed = Play.Start("wait 3.5", "tap more games", "tap rateus");
		Assert.Contains("OpenURL: market://search?q=pub:Sample Studio", printed);
		Assert.Contains("OpenURL: market://details?id=com.example.carstuntgame", printed);
	}

	[Fact]
	public void PurchasesAskForTheirSkuAndGrantNothing()
	{
		Play.Start("wait 3.5");
		// These prefs are written after the first Menu load so the Garage opens with car 1 owned
		// and no tutorial.
		PlayerPrefs.SetString("UnlockedCars", "1_0_0_0_0_");
		PlayerPrefs.SetString("GarageTutorialShown", "true");
		// Setting both counters to 2 makes the next car play and the next theme choice the third
		// of each, so both alerts show.
		NativeAlertExample.gunsshowtimes = NativeAlertExample.levelshowtimes = 2;
		string printed = Play.Run("tap noads", "tap MenuPlay", "wait 4", "tap unlck", "tap CarSelectionPlay", "wait 1", "tap StuntRun", "wait 1", "tap unlckalllevels");
		Assert.Contains("GoogleIAB: purchase of gold_pack_1 refused", printed);
		Assert.Contains("GoogleIAB: purchase of unlock_all_cars refused", printed);
		Assert.Contains("GoogleIAB: purchase of unlock_all_levels refused", printed);
		Assert.Contains("NativeAlert: the alert of ShowAlert (car play) would open", printed);
		Assert.Contains("NativeAlert: the alert of ShowAlert1 (theme choice) would open", printed);
		// Every purchase is refused, so gold, cars and levels stay as they were.
		Assert.Equal(5, StaticVariables.totalGameGold);
		Assert.Equal("1_0_0_0_0_", StaticVariables.unlockedCarString);
		Assert.Equal("false", StaticVariables.unlockedAllLevels);
	}

	[Fact]
	public void CreditsDriftUpAndTheOpenStoreFollowsADrag()
	{
		Play.Start("wait 3.5", "tap credit", "wait 4");
		Transform credits = GameObject.Find("Credits").transform;
		// After 4 s the credits have drifted up into mid-screen, and a downward drag moves them
		// lower.
		Assert.InRange(credits.position.y, 0.3f, 0.7f);
		float y = credits.position.y;
		Play.Run("swipe down", "wait 0.3");
		Assert.True(credits.position.y < y);
		// An upward drag on the open store leaves it between 0.1 and 0.5.
		Play.Run("tap infoBack", "wait 1", "tap OutStore", "wait 1", "swipe up", "wait 1");
		Assert.InRange(Play.Find<Transform>("Store").position.y, 0.1f, 0.5f);
	}

	[Fact]
	public void LoadingTypesItsTextAndLoadsTheTargetAfter3s()
	{
		Play.Start("wait 3.5", "tap MenuPlay");
		List<string> texts = new List<string>();
		int frames = 0;
		Rect car = default(Rect), skid = car;
		// Samples LoadingText once per 0.03 s wait, keeping each change, for at most 200 steps.
		// The car and skid insets are read at step 45, about 1.35 s in.
		for (; Application.loadedLevelName == "Loading" && frames < 200; frames++) {
			if (frames == 45) {
				car = Play.Find<GUITexture>("LoadingCar").pixelInset;
				skid = Play.Find<GUITexture>("SkidMark").pixelInset;
			}
			string text = Play.Find<GUIText>("LoadingText").text;
			if (texts.Count == 0 || texts[texts.Count - 1] != text)
				texts.Add(text);
			Play.Run("wait 0.03");
		}
		// The text types "Loading" one letter at a time, then cycles the dots.
		Assert.Equal(new[] { "L", "Lo", "Loa", "Load", "Loadi", "Loadin", "Loading", ".", "..", "..." }, texts.GetRange(0, 10));
		// 90 to 95 steps of 0.03 s is about 2.7 to 2.85 s of waits before the Garage loads.
		Assert.InRange(frames, 90, 95);
		Assert.InRange(car.x, 390f, 420f);
		Assert.InRange(skid.width, 365f, 395f);
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void ConfigFallsBackFromOnlineToBackupToBundled()
	{
		// The backup has no Promo element, yet its log line below still shows PROMO2015.
		string online = Config("0_on_x_0").Replace("PROMO2015", "ONLINE1"), backup = Config("0_bk_x_0").Replace("<Promo code=\"PROMO2015\" />", "");
		using (Serve(online, backup, false))
			Assert.Contains("current id info : 0_on_x_0 :: ONLINE1", Play.Start("wait 0.3"));
		using (Serve(null, backup, false))
			Assert.Contains("current id info : 0_bk_x_0 :: PROMO2015", Play.Start("wait 0.3"));
		using (Serve(null, null, false))
			Assert.Contains("current id info : 0_a_b_1 :: PROMO2015", Play.Start("wait 0.3"));
		using (Serve(online, backup, false)) {
			Play.Start();
			// With the network unreachable the bundled id is logged, even though both servers
			// answer.
			Application.reachability = NetworkReachability.NotReachable;
			Assert.Contains("current id info : 0_a_b_1 :: PROMO2015", Play.Run("wait 0.3"));
		}
	}

	[Fact]
	public void StFlagsTurnOnTheMenuAdAndTheNoAdsButtonOnlyForOne()
	{
		// Only an exact "1" in the first and last fields counts, so "01" and "10" leave both
		// switches off.
		using (Serve(Config("01_a_b_10"), null, true))
			Play.Start("wait 0.5");
		Assert.False(DaldaLorAdsManager.Instance.IsMenuAdOn);
		Assert.False(DaldaLorAdsManager.Instance.IsNoAdsButton);
		Assert.Null(UnityEngine.Object.FindObjectOfType<MenuAdButtonHandler>());
		// Ad on but its image missing: no ad, the Menu as usual.
		using (Serve(Config("1_p_q_1"), null, false))
			Play.Start("wait 0.5");
		Assert.True(DaldaLorAdsManager.Instance.IsMenuAdOn);
		Assert.True(DaldaLorAdsManager.Instance.IsNoAdsButton);
		Assert.Equal("p", DaldaLorAdsManager.Instance.AppodealData);
		Assert.Equal("q", DaldaLorAdsManager.Instance.AdmobXmlData);
		Assert.Null(UnityEngine.Object.FindObjectOfType<MenuAdButtonHandler>());
		// Without its image the ad is skipped, and the launch goes on to the Menu.
		Play.Run("wait 2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAdCloseButtonSitsAtTheRightEdgeAndClosesToTheMenu()
	{
		using (Serve(Config("1_a_b_0"), null, true))
			Play.Start("wait 0.5");
		MenuAdButtonHandler ad = UnityEngine.Object.FindObjectOfType<MenuAdButtonHandler>();
		// 50/3 is twice 25/3, so with the ad centred the close button sits 1 unit in from its
		// right edge.
		Assert.Equal(new Vector3(50 / 3f, 10, 1), ad.MenuAd.transform.localScale);
		Assert.Equal(25 / 3f - 1, ad.CloseButton.transform.position.x, 4);
		// Closing hides the ad, passes through Splash and reaches the Menu by 0.7 s without
		// opening a link.
		string printed = Play.Run("tap CloseButton", "wait 0.3");
		Assert.False(ad.gameObject.activeSelf);
		Assert.Equal("Splash", Application.loadedLevelName);
		printed += Play.Run("wait 0.4");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.DoesNotContain("OpenURL", printed);
	}

	[Fact]
	public void SaveAdDetailsWritesWhatGetAdDetailsReads()
	{
		FieldInfo[] fields = typeof(AdIDs).GetFields();
		// Gives each AdIDs field a value from its type: a string field gets its own name, an int
		// 7, a bool true, and any other type 1.5f.
		Func<FieldInfo, object> value = f => f.FieldType == typeof(string) ? f.Name : f.FieldType == typeof(int) ? 7 : f.FieldType == typeof(bool) ? true : (object)1.5f;
		Restoring(Res("EditorDetails.xml"), () => {
			foreach (FieldInfo f in fields)
				f.SetValue(null, value(f));
			DaldaLorReadXML.SaveAdDetails();
			foreach (FieldInfo f in fields)
				f.SetValue(null, f.FieldType == typeof(string) ? null : Activator.CreateInstance(f.FieldType));
			DaldaLorReadXML.GetAdDetails();
			// AdDelayTime is written but comes from the config at launch, not from this file.
			foreach (FieldInfo f in fields)
				Assert.Equal(f.Name == "AdDelayTime" ? 0f : value(f), f.GetValue(null));
			Assert.Contains("<AdDelayTime>1.5</AdDelayTime>", File.ReadAllText(Res("EditorDetails.xml")));
		});
	}

	[Fact]
	public void UnlockSetterKeepsAnExistingSave()
	{
		// A restart leaves gold and cars that are already in prefs instead of writing the
		// first-run defaults over them.
		Play.Start("wait 3.5");
		PlayerPrefs.SetInt("TotalGold", 12);
		PlayerPrefs.SetString("UnlockedCars", "1_1_0_0_0_");
		Play.Run("tap Restart", "wait 3.5");
		Assert.Equal(12, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(12, StaticVariables.totalGameGold);
		Assert.Equal("12", Play.Find<GUIText>("TotalGold").text);
		Assert.Equal("1_1_0_0_0_", StaticVariables.unlockedCarString);
	}

	[Fact]
	public void NoAdsAlertShowsOnEveryThirdMenuLoad()
	{
		// The counter is zeroed; the first two Menu loads raise it to 2 with no alert, and the
		// third shows the alert and resets it to 0.
		NativeAlertExample.noadsshowtimes = 0;
		string printed = Play.Start("wait 3", "tap Restart", "wait 3");
		Assert.Equal(2, NativeAlertExample.noadsshowtimes);
		Assert.DoesNotContain("NativeAlert", printed);
		Assert.Contains("NativeAlert: the no-ads alert would open", Play.Run("tap Restart", "wait 3"));
		Assert.Equal(0, NativeAlertExample.noadsshowtimes);
	}

	[Fact]
	public void StoreFollowsADragOnlyWhileOpenAndWithinItsBounds()
	{
		// A drag before the store opens leaves it at -1.
		Play.Start("wait 3.5", "swipe up", "wait 1");
		Transform panel = Play.Find<Transform>("Store");
		Assert.Equal(-1f, panel.position.y);
		// Three drags on the open store move it up, and it settles between 0.45 and 0.5.
		Play.Run("tap OutStore", "wait 1", "swipe up", "swipe up", "swipe up", "wait 3");
		Assert.InRange(panel.position.y, 0.45f, 0.5f);
		// After StoreBack swipe control is off, so a drag leaves the store at -1.
		Play.Run("tap StoreBack", "wait 1", "swipe up", "wait 1");
		Assert.False(SwipeScript.canControl);
		Assert.Equal(-1f, panel.position.y);
	}

	[Fact]
	public void StoreButtonsEachBuyTheirOwnSku()
	{
		string printed = Play.Start("wait 3.5", "tap OutStore", "wait 1", "tap b1", "tap b2", "tap b3", "tap b4", "tap b5", "tap b6");
		// Splits the output by line and keeps only the purchase lines, in the order they were
		// printed.
		string[] asked = Array.FindAll(printed.Split('\n'), line => line.StartsWith("GoogleIAB"));
		Assert.Equal(Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, n => "GoogleIAB: purchase of gold_pack_" + n + " refused (billing answers unpaid)"), asked);
	}

	[Fact]
	public void StoreBackClosesWhicheverPageIsOpen()
	{
		// StoreBack closes settings, then the store, then credits, bringing MenuPlay back each
		// time; for credits it also stops the scroll and removes the object.
		Play.Start("wait 3.5", "tap settings", "wait 1", "tap StoreBack", "wait 1");
		At("AudioEffect", false);
		At("MenuPlay", true);
		Play.Run("tap OutStore", "wait 1", "tap StoreBack", "wait 1");
		At("Store", false);
		At("MenuPlay", true);
		Play.Run("tap credit", "wait 1.5", "tap StoreBack", "wait 1");
		At("CreditsInfo", false);
		At("StoreBack", false);
		At("MenuPlay", true);
		Assert.False(SwipeForCredits.moveCredits);
		Assert.Null(GameObject.Find("Credits"));
	}
}
