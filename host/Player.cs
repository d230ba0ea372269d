/*
 * Drives the game without a Unity player. Start resets Engine, restores saved prefs, registers the
 * levels and loads level 0, and Run then turns each command line into frames. Taps and swipes
 * become a press held over some frames followed by a release, fed through Input.SetMouse with one
 * Engine.Frame per step, so game scripts see ordinary mouse-button down and up events. SavePrefs
 * writes the prefs back in the tab-separated form that Start reads.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: loads level 0, runs frames of 1/30 s and turns typed commands into
/// presses, drags and key presses.
/// </summary>
public static class Player
{
	public static void Start(string savedPrefs = null)
	{
		Engine.Reset();
		if (savedPrefs != null && File.Exists(savedPrefs))
			foreach (string line in File.ReadAllLines(savedPrefs)) {
				// The split stops at three parts, so a string value may itself hold tabs; any type
				// other than int is kept as a string.
				string[] pref = line.Split(new char[] { '\t' }, 3);
				Engine.prefs[pref[1]] = pref[0] == "int" ? (object)int.Parse(pref[2], CultureInfo.InvariantCulture) : pref[2];
			}
		Levels.Register();
		Engine.LoadLevel(0);
	}

	public static void Run(string line)
	{
		// Only the first space separates the command from its argument, so tap 120 80 passes "120
		// 80" to Tap.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.Length == 0 ? "" : words[0]) {
		case "":
			break;
		case "wait":
			Wait(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "tap":
			Tap(arg);
			break;
		case "swipe":
			Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2);
			Vector3 d = arg == "left" ? Vector3.left : arg == "right" ? Vector3.right : arg == "up" ? Vector3.up : Vector3.down;
			// The drag runs a quarter of the screen from the centre over 5 frames; on an 800 by
			// 480 screen, left goes from (400, 240) to (200, 240), well past GameManager's
			// 50-pixel swipe threshold. Any word other than left, right or up swipes down.
			Drag(centre, centre + Vector3.Scale(d, new Vector3(Screen.width, Screen.height)) / 4, 5);
			break;
		case "key":
			// The key name is matched to KeyCode ignoring case, and one frame is run so the press
			// is seen.
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			Engine.Frame();
			break;
		case "show":
			Show();
			break;
		case "prefs":
			foreach (var pref in Engine.prefs)
				Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	// One line a pref: int or string, the key and the value, apart by tabs.
	public static void SavePrefs(string file)
	{
		StringWriter saved = new StringWriter();
		foreach (var pref in Engine.prefs)
			saved.WriteLine((pref.Value is int ? "int" : "string") + "\t" + pref.Key + "\t" + pref.Value);
		File.WriteAllText(file, saved.ToString());
	}

	public static void Wait(float seconds)
	{
		// The count is seconds over frameLength, rounded; with frames of 1/30 s, wait 0.5 runs 15
		// frames and wait 0.01 runs none.
		for (int i = 0; i < Math.Round(seconds / Engine.frameLength); i++)
			Engine.Frame();
	}

	static void Tap(string target)
	{
		string[] xy = target.Split(' ');
		float x, y;
		Vector3 p;
		// Two numbers are taken as a screen position in pixels; anything else is looked up by
		// name.
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			p = new Vector3(x, y);
		else if (!Find(target, out p)) {
			Console.WriteLine("nothing named " + target + " on screen");
			return;
		}
		// A tap is a one-frame press and a release at the same point, two frames in all.
		Drag(p, p, 1);
	}

	// The centre of the enabled GUI element on screen named name, else of the collider of that name as the main camera sees it.
	static bool Find(string name, out Vector3 p)
	{
		foreach (GUIElement e in UnityEngine.Object.FindObjectsOfType<GUIElement>()) {
			Rect r = e.GetScreenRect();
			p = new Vector3(r.x + r.width / 2, r.y + r.height / 2);
			// Both name and visibility must match; the first such element wins, and one of that
			// name whose centre is off screen, such as a page still slid away, is passed over.
			if (e.name == name && new Rect(0, 0, Screen.width, Screen.height).Contains(p))
				return true;
		}
		GameObject go = GameObject.Find(name);
		// The fallback needs a collider and a main camera; its screen point comes from the
		// object's position, not from the collider's bounds.
		bool found = go != null && go.collider != null && Camera.main != null;
		p = found ? Camera.main.WorldToScreenPoint(go.transform.position) : Vector3.zero;
		return found;
	}

	// Presses at from, moves to to over the given frames, and releases there.
	static void Drag(Vector3 from, Vector3 to, int frames)
	{
		for (int i = 0; i < frames; i++) {
			// With a single frame the press stays at from, which avoids dividing by zero; with 5
			// frames the points fall at 0, 1/4, 1/2, 3/4 and all of the way.
			Input.SetMouse(frames == 1 ? from : Vector3.Lerp(from, to, (float)i / (frames - 1)), true);
			Engine.Frame();
		}
		Input.SetMouse(to, false);
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GUIElement e in UnityEngine.Object.FindObjectsOfType<GUIElement>()) {
			Rect r = e.GetScreenRect();
			GUIText text = e as GUIText;
			string shown = text != null ? text.text : ((GUITexture)e).texture == null ? "" : ((GUITexture)e).texture.name;
			// Only elements with something to show that overlap the screen are listed.
			if (shown != "" && r.x + r.width > 0 && r.y + r.height > 0 && r.x < Screen.width && r.y < Screen.height)
				Console.WriteLine("  " + e.name + ": " + shown);
		}
	}
}
