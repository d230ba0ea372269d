// Stand-in for the Google Play Games sign-in plug-in (GPlus): nothing signs in.
using UnityEngine;

public class GPlus {
	static GPlus instance;

	public static GPlus Instance {
		get {
			if (instance == null)
				instance = new GPlus();
			return instance;
		}
	}

	public void Create()
	{
		Debug.Log("GPlus: the sign-in button would show");
	}
}
