// Stand-in for the iTween animation plug-in: a small tween component for the calls the scripts make.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only these two ease types exist, and a tween given no easetype runs linear here, whereas
	/// iTween's default ease is easeOutExpo.
	/// </summary>
	public enum EaseType { linear, easeOutBack }
	public enum LoopType { loop }

	enum Kind { move, add, scale, alpha }

	static GUITexture fade;

	Kind kind;
	Vector3 from, to;
	bool[] axes = new bool[3];
	float duration = 1f, elapsed, lastReal, lastEased;
	EaseType ease;
	bool loop, realTime, hideAtEnd;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	static object Get(Hashtable h, string key)
	{
		foreach (DictionaryEntry e in h)
			if (string.Equals(e.Key.ToString(), key, System.StringComparison.OrdinalIgnoreCase))
				return e.Value;
		return null;
	}

	static float F(object o)
	{
		return System.Convert.ToSingle(o);
	}

	static iTween Add(GameObject go, Hashtable h, Kind kind)
	{
		// Each call adds a fresh component, so a new tween runs alongside an older one of the same
		// kind on the object, whereas iTween ends the older tween.
		iTween tw = go.AddComponent<iTween>();
		tw.kind = kind;
		object o;
		// Only time, easetype, looptype and ignoretimescale are read here; other iTween keys, such
		// as delay or oncomplete, are ignored.
		if ((o = Get(h, "time")) != null) tw.duration = F(o);
		if ((o = Get(h, "easetype")) != null) tw.ease = (EaseType)System.Enum.Parse(typeof(EaseType), o.ToString(), true);
		if ((o = Get(h, "looptype")) != null) tw.loop = (LoopType)System.Enum.Parse(typeof(LoopType), o.ToString(), true) == LoopType.loop;
		if ((o = Get(h, "ignoretimescale")) != null) tw.realTime = System.Convert.ToBoolean(o);
		tw.lastReal = Time.realtimeSinceStartup;
		return tw;
	}

	static iTween AddVector(GameObject go, Hashtable h, Kind kind, Vector3 start)
	{
		iTween tw = Add(go, h, kind);
		string[] names = { "x", "y", "z" };
		float[] v = { start.x, start.y, start.z };
		for (int i = 0; i < 3; i++) {
			object o = Get(h, names[i]);
			if (o != null) {
				tw.axes[i] = true;
				v[i] = F(o);
			}
		}
		tw.from = start;
		tw.to = new Vector3(v[0], v[1], v[2]);
		return tw;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		AddVector(target, args, Kind.move, target.transform.position);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tw = AddVector(target, args, Kind.move, target.transform.position);
		Vector3 swap = tw.from;
		tw.from = tw.to;
		tw.to = swap;
		tw.Apply(0f);
	}

	public static void MoveAdd(GameObject target, Hashtable args)
	{
		AddVector(target, args, Kind.add, Vector3.zero);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		AddVector(target, args, Kind.scale, target.transform.localScale);
	}

	public static void ColorTo(GameObject target, Hashtable args)
	{
		iTween tw = Add(target, args, Kind.alpha);
		tw.from.x = tw.to.x = tw.Alpha;
		// Only the a key is read, whereas iTween's ColorTo also takes color, r, g and b.
		object o = Get(args, "a");
		if (o != null) tw.to.x = F(o);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tw in target.GetComponents<iTween>()) {
			tw.enabled = false;
			Destroy(tw);
		}
	}

	public static void CameraFadeAdd()
	{
		if (fade != null)
			return;
		GameObject go = new GameObject("iTween Camera Fade");
		go.transform.position = new Vector3(0, 0, 1000);
		go.transform.localScale = Vector3.zero;
		fade = go.AddComponent<GUITexture>();
		fade.texture = new Texture2D(1, 1);
		fade.color = new Color(0, 0, 0, 0);
		fade.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		fade.enabled = false;
	}

	public static void CameraFadeFrom(Hashtable args)
	{
		CameraFadeAdd();
		Stop(fade.gameObject);
		object o = Get(args, "amount");
		iTween tw = Add(fade.gameObject, args, Kind.alpha);
		tw.from.x = o != null ? F(o) : 1f;
		tw.hideAtEnd = true;
		tw.Alpha = tw.from.x;
		fade.enabled = true;
	}

	float Alpha {
		get { return guiTexture != null ? guiTexture.color.a : renderer.material.color.a; }
		set {
			if (guiTexture != null) {
				Color c = guiTexture.color;
				c.a = value;
				guiTexture.color = c;
			} else {
				Color c = renderer.material.color;
				c.a = value;
				renderer.material.color = c;
			}
		}
	}

	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeOutBack) {
			const float s = 1.70158f;
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		}
		return t;
	}

	void Apply(float e)
	{
		Vector3 p = from + (to - from) * e;
		if (kind == Kind.alpha) {
			Alpha = p.x;
			return;
		}
		if (kind == Kind.add) {
			transform.position += to * (e - lastEased);
			lastEased = e;
			return;
		}
		Vector3 v = kind == Kind.scale ? transform.localScale : transform.position;
		v = new Vector3(axes[0] ? p.x : v.x, axes[1] ? p.y : v.y, axes[2] ? p.z : v.z);
		if (kind == Kind.scale)
			transform.localScale = v;
		else
			transform.position = v;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		elapsed += realTime ? now - lastReal : Time.deltaTime;
		lastReal = now;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(Ease(ease, t));
		if (t < 1f)
			return;
		if (loop) {
			elapsed = 0f;
			Apply(0f);
			return;
		}
		if (hideAtEnd)
			guiTexture.enabled = false;
		Destroy(this);
	}
}
