/*
 * Maps GUI button names to actions through one static switch: scene loads, calls on the menu,
 * garage or game managers, or changes to shared settings. Most cases first set clickedNow and call
 * AfterClick on the GUIClickEvent that Start finds, so Start must have run before any such click.
 * Scene changes mostly go through the "Loading" scene, with Loading.levelname naming the
 * destination. A null name returns early, and an unmatched name reaches no case and does nothing.
 */
using UnityEngine;
public class ClickEventManager : MonoBehaviour {
	/// <summary>
	/// Found by object name in Start; being static, it is shared by every call to CheckGUIClick.
	/// </summary>
	static GUIClickEvent _events;
	// Use this for initialization
	void Start ()
	{
		_events = GameObject.Find("GUIClickEvents").gameObject.GetComponent<GUIClickEvent>();
	}

	public static void CheckGUIClick(string clickedGUI) {
		
		if (clickedGUI == null)
			return;
		
		Debug.Log(clickedGUI);
		switch(clickedGUI)
		{
		// "Start" is recognised but does nothing.
		case "Start":
			break;
		case "menu":						/*play*/
			_events.clickedNow =true;
			_events.AfterClick();
			Loading.levelname = "Garage";
			Application.LoadLevel("Loading");
			break;
		case "MenuPlay":						/*play*/
			_events.clickedNow =true;
			_events.AfterClick();
			Loading.levelname = "Garage";
			Application.LoadLevel("Loading");
			break;
		case "settings":						/*settings*/
			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnSettingsClick();
			break;
		case "SettingsHome":						/*settings*/
			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnSettingsHomeClick();
			break;
		// Loads scene index 0 directly, skipping the Loading scene and the click bookkeeping.
		case "Restart":
			Application.LoadLevel(0);
			break;
		case "CarSelectionPlay":						/*CarSelectionPlay*/
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.OnCarSelectionPlay();
			break;
		case "MissionBack":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.OnMissionBack();
			break;
		case "StoreBack":
			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnStoreBack();
			break;
		case "StuntRun":
			_events.clickedNow =true;
			_events.AfterClick();
			// The three theme buttons differ only in setting selectedThemeNumber to 1, 2 or 3
			// before calling ThemeSelection.
			StaticVariables.selectedThemeNumber=1;
			GarageUIController._garageUi.ThemeSelection();
			break;
		case "GetAway":
			_events.clickedNow =true;
			_events.AfterClick();
			StaticVariables.selectedThemeNumber=2;
			GarageUIController._garageUi.ThemeSelection();
			break;
		case "Destruction":
			_events.clickedNow =true;
			_events.AfterClick();
			StaticVariables.selectedThemeNumber=3;
			GarageUIController._garageUi.ThemeSelection();
			break;
		case "NextMission":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.NextMission();
			break;
		case "PrevMission":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.PrevMission();
			break;
		case "MissionPlay":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.OnMissionPlayButton();
			break;
		case "next":						/*play*/
			_events.clickedNow =true;
			_events.AfterClick();
			Loading.levelname = "Garage";
			Application.LoadLevel("Loading");
			break;
		case "OutStore":

			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnStoreClick();
			break;
		
		case "SOUND":
			// Flips the global sound flag, then asks the object named AudioEffect to run
			// ChangeTexture through SendMessage.
			StaticVariables.soundOff = !StaticVariables.soundOff;
			GameObject.Find("AudioEffect").gameObject.SendMessage("ChangeTexture");
			break;
		// Purchase buttons skip the clickedNow and AfterClick step.
		case "BuyCash":
			GarageUIController._garageUi.BuyCarWithMoney();
			break;
		case "BuyGold":
			GarageUIController._garageUi.BuyCarWithGold();
			break;
		case "GarageOutStore":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.OnStoreClick();
			break;
		case "resume":
			GameManager._manager.OnGamePause();
			break;
		case "Home":
			Loading.levelname = "Menu";
			Application.LoadLevel("Loading");
			break;
		case "retry":
			// Reloads the current scene by passing its own name through the Loading scene.
			Loading.levelname = Application.loadedLevelName;
			Application.LoadLevel("Loading");
			break;
		case "CarBack":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.SetCarBackward();
			break;
		case "CarFront":
			_events.clickedNow =true;
			_events.AfterClick();
			GarageUIController._garageUi.SetCarForward();
			break;
		// The in-game store opens with SetStore(true) here, and PlayAreaBack closes it with false.
		case "GarageOutStorePlayArea":
			_events.clickedNow =true;
			_events.AfterClick();
			GameManager._manager._uimanager.SetStore(true);
			break;
		case "PlayAreaBack":
			_events.clickedNow =true;
			_events.AfterClick();
			GameManager._manager._uimanager.SetStore(false);
			break;
		// A car thumbnail steps only one car: backward when the selected index minus 1 equals its
		// number, forward when the index plus 1 does. With selectedCartoShow 3, CAR2 steps
		// backward, CAR4 forward, and the other thumbnails do nothing.
		case "CAR1":
			if (StaticVariables.selectedCartoShow-1 ==1) {
				GarageUIController._garageUi.SetCarBackward();
			}
			break;
		case "CAR2":
			if (StaticVariables.selectedCartoShow-1 ==2) {
				GarageUIController._garageUi.SetCarBackward();
			} else {
				if (StaticVariables.selectedCartoShow+1 ==2) {
					GarageUIController._garageUi.SetCarForward();
				}
			}	
			break;
		case "CAR3":
			if (StaticVariables.selectedCartoShow-1 ==3) {
				GarageUIController._garageUi.SetCarBackward();
			} else {
				if (StaticVariables.selectedCartoShow+1 ==3) {
					GarageUIController._garageUi.SetCarForward();
				}
			}	
			break;
		case "CAR4":
			if (StaticVariables.selectedCartoShow-1 ==4) {
				GarageUIController._garageUi.SetCarBackward();
			} else {
				if (StaticVariables.selectedCartoShow+1 ==4) {
					GarageUIController._garageUi.SetCarForward();
				}
			}	
			break;
		case "CAR5":
			if (StaticVariables.selectedCartoShow+1 ==5) {
				GarageUIController._garageUi.SetCarForward();
			}	
			break;
		case "credit":
			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnCreditClick();			
			break;
		case "infoBack":
			_events.clickedNow =true;
			_events.AfterClick();
			MenuManager._manager.OnCreditBackClick();			
			break;
		// Calls SetAllValues without the click bookkeeping.
		case "promo code":
			MenuManager._manager.SetAllValues();
			break;
		case "more games":
			print ("mg");
			
			// Hands an external store link to Application.OpenURL; the print above only logs.
			Application.OpenURL("market://search?q=pub:Sample Studio");
			
			break;
		}
		
	}
	
}
