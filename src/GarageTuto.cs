using UnityEngine;

/// <summary>
/// The garage tutorial on the first visit: steps[n-1] is the hint for step n, and only the current
/// step's hint shows.
/// </summary>
public class GarageTuto : MonoBehaviour {
	public bool tutoShowing;
	public GUITexture[] steps;
	
	void Awake() {
		// Set before GarageUIController.Start reads it. It is over once the first car is owned.
		tutoShowing =StaticVariables.garageTutoshown =="false" && StaticVariables.unlockedCarString.Split('_')[0] !="1";
	}
	void Start() {
		// Step 0 matches no hint, so every hint is hidden.
		SetTuto(tutoShowing ? 1 : 0);
	}
	public void SetTuto(int step) {
		for (int i =0; i <steps.Length; i++) {
			steps[i].enabled =i ==step-1;
		}
	}
}
