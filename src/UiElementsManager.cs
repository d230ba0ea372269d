/*
 * Refreshes the HUD texts every frame from GameManager state and slides the store page in or out.
 */
using UnityEngine;

public class UiElementsManager : MonoBehaviour {
	
	public GUIText distance;
	public GUIText speed;
	public GUIText objective;
	public GUIText score;
	public GameObject missionFail;
	public GameObject missionPause;
	public GameObject playAreaElements;
	public GUITexture objectiveTitle;
	public ButtonAnims missionComplete;
	public ButtonAnims storePage;
	
	public MissionCompleteandFail _missionCompPage;
	
	
	
	void Start()
	{
		missionFail.SetActive(false);
		missionPause.SetActive(false);
		
	}
	
	void Update()
	{
		distance.text=string.Empty;
		// The objective shows jumps (jumpScore / 400) in theme 1, total car hits in theme 3 and
		// nothing in theme 2.
		if(StaticVariables.selectedThemeNumber==1)
		{
			objective.text=(GameManager._manager.jumpScore/400).ToString()+" / "+GameManager._manager.targetScore.ToString();
		}
		if(StaticVariables.selectedThemeNumber==3)
		{
			objective.text=(GameManager._manager.hitCars+GameManager._manager.hitBackofCars).ToString()+" / "+GameManager._manager.targetScore.ToString();
		}
		if(StaticVariables.selectedThemeNumber==2)
		{
			objective.text=string.Empty;
		}
		score.text=GameManager._manager.currentScore.ToString();
		
		// The speed is cast to int, so 87.9 shows as 87.
		speed.text=((int)GameManager._manager._carSpeed).ToString();
	}
	
	public void SetStore(bool on)
	{
		if(on)
		{
			storePage.CallAllAnims();
			// Swipe control is enabled while the store is open and disabled when it closes.
			SwipeScript.canControl=true;
		}
		else
		{
			storePage.ReverseAll();
			SwipeScript.canControl=false;
		}
	}
}
