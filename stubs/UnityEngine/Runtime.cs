// Stand-in for Unity 4's runtime services: Time, Application, Screen, Input, PlayerPrefs, Resources, Debug, WWW, and the asset types (textures, materials, text and audio).
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup, timeScale = 1;
		public static int frameCount;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static NetworkReachability internetReachability { get { return reachability; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string loadedLevelName { get { return Engine.LevelName; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name)
		{
			if (Engine.LevelIndex(name) < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = Engine.LevelIndex(name);
		}
		public static float GetStreamProgressForLevel(string levelName) { return Engine.LevelIndex(levelName) < 0 ? 0 : 1; }
		/// <summary>
		/// Only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here; Unity reports the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Vector3 mouse, lastMouse;
		static bool held, wasHeld;
		static KeyCode key, keyThisFrame;

		/// <summary>The host's pointer for the coming frames: where it is and whether it is pressed. A new press moves nothing on its first frame, as a touch begins with no delta.</summary>
		public static void SetMouse(Vector3 position, bool pressed) { if (pressed && !held) lastMouse = position; mouse = position; held = pressed; }
		/// <summary>Presses a key for the coming frame.</summary>
		public static void PressKey(KeyCode code) { key = code; }
		internal static void Reset() { mouse = lastMouse = Vector3.zero; held = wasHeld = false; key = keyThisFrame = KeyCode.None; }
		internal static void BeginFrame() { keyThisFrame = key; key = KeyCode.None; }
		internal static void EndFrame() { lastMouse = mouse; wasHeld = held; }

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && keyThisFrame == code; }
		public static float GetAxis(string axisName)
		{
			Vector3 delta = mouse - lastMouse;
			return axisName == "Mouse X" ? delta.x * 0.1f : axisName == "Mouse Y" ? delta.y * 0.1f : 0;
		}
		public static int touchCount { get { return held || wasHeld ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			Touch t = new Touch { position = mouse, deltaPosition = mouse - lastMouse };
			t.phase = GetMouseButtonDown(0) ? TouchPhase.Began : !held ? TouchPhase.Ended : t.deltaPosition.x != 0 || t.deltaPosition.y != 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new Touch[] { GetTouch(0) }; } }
	}

	public static class PlayerPrefs
	{
		public static bool HasKey(string key) { return Engine.prefs.ContainsKey(key); }
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static void SetString(string key, string value) { Engine.prefs[key] = value; }
		public static int GetInt(string key) { return Engine.prefs.ContainsKey(key) && Engine.prefs[key] is int ? (int)Engine.prefs[key] : 0; }
		public static string GetString(string key) { return Engine.prefs.ContainsKey(key) && Engine.prefs[key] is string ? (string)Engine.prefs[key] : ""; }
	}

	public static class Resources
	{
		/// <summary>A prefab the host registered under path, else a TextAsset from Resources/path.xml or .txt, else null.</summary>
		public static Object Load(string path)
		{
			if (Engine.prefabs.ContainsKey(path))
				return Engine.prefabs[path];
			foreach (string ext in new[] { ".xml", ".txt" }) {
				string file = Path.Combine(Application.dataPath, "Resources", path + ext);
				if (File.Exists(file))
					return new TextAsset { name = path, text = File.ReadAllText(file) };
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>A real download (http, https or file), finished when the constructor returns.</summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string error, text = "";
		public bool isDone = true;
		string url;

		public WWW(string url)
		{
			this.url = url;
			try {
				if (url.StartsWith("file://")) {
					text = File.ReadAllText(new Uri(url).LocalPath);
				} else {
					HttpResponseMessage response = client.GetAsync(url).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}
		/// <summary>
		/// A blank texture named after the file; Unity's texture holds the downloaded image.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) }; } }
	}

	public class HideInInspector : Attribute { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>A named blank placeholder: no pixels.</summary>
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Only logs the clip's name; Unity plays the sound.
		/// </summary>
		public void Play() { Debug.Log("AudioSource plays " + (clip == null ? "nothing" : clip.name)); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
