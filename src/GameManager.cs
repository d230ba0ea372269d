using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs one mission in GameScene1: the car in use, the objective, swipe and back-key input, and the
/// start, completion, failure and pause of the run. The first enabled instance is published through
/// _manager, and disabling any instance clears it.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager _manager;
	
	public CameraFollow _cameraFollow;
	public AudioSource crashSnd;
	// [3] is the crash camera.
	public GameObject[] introCam;
	public GameObject _blastParticle;
	public GameObject _jumpParticle;
	public GameObject _hitParticle1;
	public GameObject _hitParticle2;
	public GameObject _collectParticle;
	public GameObject _tailRenderParent;
	public float _carSpeed;
	
	public int jumpScore;
	public int currentScore;
	public int boostScore;
	public int missionScore;
	public int totalScore;
	public int hitCars;
	public int hitBackofCars;
	public int targetScore;
	// Jumps per level in theme 1 and hits per level in theme 3, matching the objective texts.
	public int[] stuntTargets;
	public int[] destructionTargets;
	
	public GameObject[] cars;
	public GameObject[] tutorials;
	public List<PoliceCar> _policeCars =new List<PoliceCar>();
	public UiElementsManager _uimanager;
	
	private Vector3 swipeStart;
	private float timeScaleAtPause =1.0f;
	
	void OnEnable() {
		if (_manager == null) {
			_manager = this;
		}
	}
	void OnDisable() {
		if (_manager != null) {
			_manager = null;
		}
	}
	
	void Start () {
		int level =StaticVariables.selectedLevelNumber-1;
		if (StaticVariables.selectedThemeNumber ==1) {
			targetScore =stuntTargets[level];
		} else if (StaticVariables.selectedThemeNumber ==3) {
			targetScore =destructionTargets[level];
		} else {
			targetScore =0;
		}
		// GarageUIController.OnMissionPlayButton saved the shown car as the one in use.
		StaticVariables.currentlyUsingCar =PlayerPrefs.GetInt("CurrentlyUsingCar");
		for (int i =0; i <cars.Length; i++) {
			cars[i].SetActive(i ==StaticVariables.currentlyUsingCar-1);
		}
		if (StaticVariables.tutoShown =="true") {
			foreach (GameObject tuto in tutorials) {
				tuto.SetActive(false);
			}
		}
		_uimanager.playAreaElements.SetActive(false);
	}
	
	void Update () {
		// A press and release more than 50 pixels apart is a swipe; its longer axis decides the move.
		if (Input.GetMouseButtonDown(0)) {
			swipeStart =Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0)) {
			Vector3 move =Input.mousePosition-swipeStart;
			if (move.magnitude >50.0f) {
				if (Mathf.Abs(move.x) >Mathf.Abs(move.y)) {
					if (move.x <0) {
						CarController._carControl.LeftMove();
					} else {
						CarController._carControl.RightMove();
					}
				} else if (move.y >0) {
					CarController._carControl.UpSwipe();
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnGamePause();
		}
	}
	
	public void GameStart() {
		_uimanager.playAreaElements.SetActive(true);
	}
	
	/// <summary>
	/// At the end of the road: theme 1 needs targetScore jumps, theme 3 targetScore hits, and theme 2
	/// only reaching the end. A met objective saves the progress and shows the complete page.
	/// </summary>
	public void GameCompleted() {
		int theme =StaticVariables.selectedThemeNumber;
		if ((theme ==1 && jumpScore/400 <targetScore) || (theme ==3 && hitCars+hitBackofCars <targetScore)) {
			GameFail();
			return;
		}
		int level =StaticVariables.selectedLevelNumber;
		missionScore =level*1000;
		if (theme ==1 && StaticVariables.theme1CompletedLevels <level) {
			StaticVariables.theme1CompletedLevels =level;
			PlayerPrefs.SetInt("Theme1UnlockedLevels",level);
		}
		if (theme ==2 && StaticVariables.theme2CompletedLevels <level) {
			StaticVariables.theme2CompletedLevels =level;
			PlayerPrefs.SetInt("Theme2UnlockedLevels",level);
		}
		if (theme ==3 && StaticVariables.theme3CompletedLevels <level) {
			StaticVariables.theme3CompletedLevels =level;
			PlayerPrefs.SetInt("Theme3UnlockedLevels",level);
		}
		StaticVariables.tutoShown ="true";
		PlayerPrefs.SetString("TutorialShown","true");
		StopCars();
		_uimanager.missionComplete.CallAllAnims();
		_uimanager._missionCompPage.OnStart();
	}
	
	public void GameFail() {
		StopCars();
		// The fail page scores the run when it is enabled.
		_uimanager.missionFail.SetActive(true);
	}
	
	public void OnGamePause() {
		bool pause =!_uimanager.missionPause.activeSelf;
		_uimanager.missionPause.SetActive(pause);
		if (pause)
			timeScaleAtPause =Time.timeScale;
		Time.timeScale =pause ? 0.0f : timeScaleAtPause;
	}
	
	void StopCars() {
		_carSpeed =0.0f;
		foreach (PoliceCar police in _policeCars) {
			police.stopCar =true;
		}
	}
}
