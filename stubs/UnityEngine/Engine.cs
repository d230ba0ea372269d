// Stand-in for the Unity 4 player loop: the one static world of objects, levels, prefabs, frames, messages, Invoke, coroutines and trigger events. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		/// <summary>
		/// Each frame advances game time by this fixed length, scaled by timeScale, however long
		/// the frame really takes, whereas Unity uses each frame's measured length.
		/// </summary>
		public static float frameLength = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static HashSet<long> touching = new HashSet<long>();
		internal static bool building, buildingPrefab;
		internal static int loadedLevel = -1, pendingLevel = -1;
		public static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		/// <summary>Unloads everything, kept objects too, and forgets levels, prefabs, prefs, time and input.</summary>
		public static void Reset()
		{
			Unload(true);
			invokes.Clear();
			routines.Clear();
			levels.Clear();
			prefabs.Clear();
			prefs.Clear();
			touching.Clear();
			loadedLevel = pendingLevel = -1;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Reset();
			Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }
		/// <summary>Builds a prefab: objects made inside build stay outside every level and get no messages.</summary>
		public static void AddPrefab(string path, Func<GameObject> build)
		{
			bool wasBuilding = building;
			buildingPrefab = building = true;
			prefabs[path] = build();
			buildingPrefab = false;
			building = wasBuilding;
		}
		internal static int LevelIndex(string name) { return levels.FindIndex(l => l.Key == name); }
		internal static string LevelName { get { return loadedLevel < 0 ? "" : levels[loadedLevel].Key; } }

		public static void LoadLevel(int index)
		{
			Unload(false);
			loadedLevel = index;
			int first = objects.Count;
			building = true;
			levels[index].Value();
			building = false;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null)
					Activate(go);
		}

		static void Unload(bool all)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && (all || !go.keep))
					Kill(go);
		}

		static void Kill(GameObject go, bool disable = true)
		{
			if (go.destroyed)
				return;
			if (disable)
				Deactivate(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					Call((MonoBehaviour)c, "OnDestroy", null);
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray())
				Kill(child.gameObject, false);
			go.transform.parentRaw = null;
		}

		// Awake on first activation, then OnEnable, for every enabled script of an object that is now active, and its children.
		internal static void Activate(GameObject go)
		{
			if (building || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Awaken((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray())
				Activate(child.gameObject);
		}
		internal static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled && !mb.IsDead)
				Call(mb, "OnEnable", null);
		}
		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					Call((MonoBehaviour)c, "OnDisable", null);
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
				Deactivate(child.gameObject);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1)
							m = candidate;
				methods[key] = m;
			}
			return m;
		}
		/// <summary>Calls a message method by name, private ones too; one with a parameter gets value. False when there is none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null)
				return false;
			try {
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator)
					mb.StartCoroutine((IEnumerator)result);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}
		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					received |= Call((MonoBehaviour)c, name, value);
			return received;
		}

		internal static void Resume(Coroutine c)
		{
			while (c.stack.Count > 0) {
				IEnumerator e = c.stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception ex) {
					Debug.LogError(ex);
					more = false;
				}
				if (!more) {
					c.stack.Pop();
					continue;
				}
				// Only WaitForSeconds, WWW and a nested IEnumerator make the routine wait. Any
				// other yielded value, a yielded Coroutine included, resumes it on the next frame,
				// whereas Unity holds the routine until that yielded coroutine ends.
				WaitForSeconds wait = e.Current as WaitForSeconds;
				c.resumeAt = wait == null ? float.MinValue : Time.time + wait.seconds;
				c.frame = Time.frameCount;
				c.waitFor = e.Current as WWW;
				if (e.Current is IEnumerator)
					c.stack.Push((IEnumerator)e.Current);
				else
					return;
			}
			routines.Remove(c);
		}

		/// <summary>Runs one frame: Start for new scripts, physics and triggers, Update, Invoke and coroutines, LateUpdate, then destroys and level loads.</summary>
		public static void Frame()
		{
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			// Real time also moves by the fixed length, unscaled, rather than by the wall clock as
			// in Unity, so with timeScale 0 it still advances 1/30 s a frame.
			Time.realtimeSinceStartup += frameLength;
			Time.frameCount++;
			Input.BeginFrame();
			List<MonoBehaviour> scripts = Running();
			foreach (MonoBehaviour mb in scripts)
				if (!mb.started && Live(mb)) {
					mb.started = true;
					Call(mb, "Start", null);
				}
			Physics.Step();
			foreach (MonoBehaviour mb in Running())
				if (mb.started && Live(mb))
					Call(mb, "Update", null);
			foreach (Invocation i in invokes.ToArray()) {
				if (i.at > Time.time || !invokes.Contains(i))
					continue;
				if (i.owner.IsDead) {
					invokes.Remove(i);
					continue;
				}
				if (i.repeat < 0)
					invokes.Remove(i);
				else
					i.at += i.repeat;
				Call(i.owner, i.method, null);
			}
			foreach (Coroutine c in routines.ToArray())
				if (c.owner.IsDead)
					routines.Remove(c);
				else if (routines.Contains(c) && c.frame < Time.frameCount && c.resumeAt <= Time.time && (c.waitFor == null || c.waitFor.isDone))
					Resume(c);
			foreach (MonoBehaviour mb in Running())
				if (mb.started && Live(mb))
					Call(mb, "LateUpdate", null);
			Input.EndFrame();
			foreach (Object o in destroyQueue.ToArray()) {
				GameObject go = o as GameObject;
				if (go != null) {
					Kill(go);
				} else if (!ReferenceEquals(o, null) && !o.destroyed) {
					Component c = (Component)o;
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy)
						Call((MonoBehaviour)c, "OnDisable", null);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			if (pendingLevel >= 0) {
				int index = pendingLevel;
				pendingLevel = -1;
				LoadLevel(index);
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.IsDead && mb.enabled && mb.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							list.Add((MonoBehaviour)c);
			return list;
		}
	}
}
