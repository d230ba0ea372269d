/*
 * Handles the player car's trigger contacts, branching on the other collider's tag to change
 * shared state in GameManager and CarController, spawn particle effects parented to the car, and
 * start, finish or fail the run. Most branches disable the touched collider so that each object
 * counts only once.
 */
using UnityEngine;

public class TriggerScriptForcar : MonoBehaviour {
	private GameObject _effect;
	
	void OnTriggerEnter(Collider _obj)
	{
		switch(_obj.transform.tag)
		{
		case "Jumper":	
			CarController._carControl.JumpCar();
			// A jump adds 400 to jumpScore, and UiElementsManager divides jumpScore by 400 to show
			// the jump count, so three jumps (1200) read as 3.
			GameManager._manager.jumpScore+=400;
			GameManager._manager.currentScore+=400;
			_obj.collider.enabled=false;
			break;
		case "JumperParticle":	
			_obj.collider.enabled=false;
			_effect=Instantiate(GameManager._manager._jumpParticle,transform.position + new Vector3(0,2,5),Quaternion.identity) as GameObject;
			_effect.transform.parent=transform;
			break;						
		case "BackSide":
			if(StaticVariables.selectedThemeNumber==3)
			{
				GameManager._manager.currentScore+=200;
				GameManager._manager.boostScore+=200;
			}
			_effect=Instantiate(GameManager._manager._hitParticle2,_obj.transform.position,Quaternion.identity) as GameObject;
			_effect.transform.parent=transform;
			// The current speed is sent before it is cut to 100, so the hit car receives the speed
			// at impact.
			_obj.SendMessageUpwards("HitOnBackSide",GameManager._manager._carSpeed);
			GameManager._manager._carSpeed=100;
			GameManager._manager.hitBackofCars++;
			// In theme 2 the run fails on the third rear hit, when the count of 3 is greater than
			// 2.
			if(StaticVariables.selectedThemeNumber==2)
			{
				if(GameManager._manager.hitBackofCars>2)
				{
					GameManager._manager.GameFail();
				}
			}
			_obj.collider.enabled=false;
			break;
		case "Side":
			if(StaticVariables.selectedThemeNumber==3)
			{
				GameManager._manager.currentScore+=200;
				GameManager._manager.boostScore+=200;
			}
			GameManager._manager.hitCars++;
			// A negative difference means the hit car lies to the right of this car. The same
			// signed offset is passed on to HitOnSide.
			if((transform.position.x-_obj.transform.position.x)<0)
			{
				_effect=Instantiate(GameManager._manager._hitParticle1,_obj.transform.position,Quaternion.identity) as GameObject;
			}
			else
			{
				_effect=Instantiate(GameManager._manager._hitParticle2,_obj.transform.position,Quaternion.identity) as GameObject;
			}
			_effect.transform.parent=transform;
			_obj.SendMessageUpwards("HitOnSide",(transform.position.x-_obj.transform.position.x));
			_obj.collider.enabled=false;
			break;
		case "Obstacle":
			
			break;
		case "Coin":
			_obj.collider.enabled=false;
			Destroy(_obj.gameObject);
			CarController._carControl.boostValue+=100;
			GameManager._manager.currentScore+=200;
			_effect=Instantiate(GameManager._manager._collectParticle,_obj.transform.position + new Vector3(0,2,0),Quaternion.identity) as GameObject;
			_effect.transform.parent=transform;
			GameManager._manager.boostScore+=200;
			CarController._carControl.BoostToTheCar();
			break;	
		case "StartTrigger":
			
			_obj.collider.enabled=false;
			GameManager._manager.GameStart();
			break;
		case "EndTrigger":
			
			_obj.collider.enabled=false;
			GameManager._manager.GameCompleted();
			break;
		}
	}
}
