// Stand-in for Unity 4's object model (Object, GameObject, Component, Behaviour, MonoBehaviour): Unity's null rule, messages found by name, Invoke and coroutines run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		internal virtual bool IsDead { get { return destroyed; } }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDead; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsDead; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name here, where Unity's ToString adds the type in brackets after it.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (!go.activeInHierarchy)
					continue;
				if (go is T)
					found.Add(go as T);
				foreach (Component c in go.components)
					if (c is T && !(c is Behaviour && !((Behaviour)c).enabled))
						found.Add(c as T);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = (GameObject)Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}
		// A deep copy of the object, its children and components; references inside the copy point at the copy.
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject copy = Copy(source, null, map, made);
			copy.name = source.name + "(Clone)";
			foreach (Component c in made) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(c);
						Object o = v as Object;
						if (!ReferenceEquals(o, null) && map.ContainsKey(o))
							f.SetValue(c, map[o]);
						Array a = v as Array;
						if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) {
							a = (Array)a.Clone();
							for (int i = 0; i < a.Length; i++)
								if (a.GetValue(i) != null && map.ContainsKey((Object)a.GetValue(i)))
									a.SetValue(map[(Object)a.GetValue(i)], i);
							f.SetValue(c, a);
						}
					}
				}
			}
			Engine.Activate(copy);
			return original is Component ? map[original] : copy;
		}
		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parentRaw = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				// MemberwiseClone copies every field, private ones included, and leaves lists and
				// arrays of non-Object values shared with the original; Unity copies only
				// serialized fields and gives the clone its own lists.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				MonoBehaviour mb = clone as MonoBehaviour;
				if (mb != null)
					mb.awoken = mb.started = false;
				go.components.Add(clone);
				map[c] = clone;
				made.Add(clone);
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, go.transform, map, made);
			return go;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelfValue = true, prefab, keep;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			prefab = Engine.buildingPrefab;
			AddComponent<Transform>();
			if (!prefab)
				Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } internal set { activeSelfValue = value; } }
		public bool activeInHierarchy {
			get { return !prefab && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			bool was = activeInHierarchy;
			if (!value)
				Engine.Deactivate(this);
			activeSelfValue = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && !Engine.building && activeInHierarchy)
				Engine.Awaken((MonoBehaviour)(object)c);
			return c;
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add(c as T);
			return found.ToArray();
		}
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null && t.gameObject.activeInHierarchy)
					return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T)
					found.Add(c as T);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Send(t.gameObject, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>
		/// Compares the whole name only; Unity's Find also takes a slash-separated path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal override bool IsDead { get { return destroyed || owner.destroyed; } }
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public new string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return owner.GetComponents<T>(); }
		public T GetComponentInParent<T>() where T : class { return owner.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessageUpwards(string methodName, object value) { owner.SendMessageUpwards(methodName, value); }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		/// <summary>
		/// Gives the bare type name; Unity's adds the namespace, as in UnityEngine.Transform.
		/// </summary>
		public override string ToString() { return owner.name + " (" + GetType().Name + ")"; }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (value == enabledValue)
					return;
				enabledValue = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && gameObject.activeInHierarchy && !Engine.building)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int frame;
		internal WWW waitFor;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Engine.routines.Add(c);
			Engine.Resume(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null));
		}
	}
}
