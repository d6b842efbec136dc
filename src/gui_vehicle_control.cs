/*
 * Shows the on-screen driving controls for a vehicle. ShowButtons locks the camera through
 * gui_manager, enables camera_move_scroll, caches transport_control, and spawns the gas/stop panel
 * as a child of the camera. The gas and stop buttons raise auto-fire events that change speed
 * through transport_control, and stop and ActualizeSpeed also scroll the camera by the current
 * speed. HideButtons destroys the panel and releases the lock. ShowButtons has to run before the
 * speed, unload and camera methods, because they use the references it caches.
 */
using UnityEngine;

public class gui_vehicle_control : MonoBehaviour {

	[SerializeField] private GameObject ContentObj;
	[SerializeField] private GameObject transportObj;
	[SerializeField] private GameObject gasStop;
	[SerializeField] private GameObject unloadPeople;
	[SerializeField] private GameObject cancelVehicleMode;

	/// <summary>
	/// Assigned in CreateGasStop from the "gas" and "stop" children.
	/// </summary>
	private tk2dButtonParam buttonForward;
	private tk2dButtonParam buttonBack;

	private transport_control tC;
	private GameObject gasRender;
	private GameObject unloadRender;

	private camera_move_scroll cMS;
	private Vector3 unloadPos=new Vector3(-10,-3.1f,-8);
	private Vector3 cancelPos=new Vector3(-8,-3.1f,-8);
	private Vector3 gasPos=new Vector3(1f,2.1f,-8);

	public void ShowButtons(){
		gui_manager comp=base.GetComponent<gui_manager>();
		comp.IncreasePriority();
		comp.BlockCamera(true);

		cMS=ContentObj.GetComponent<camera_move_scroll>() as camera_move_scroll;
		cMS.enabled=true;
		cMS.BusActive();
		tC=transportObj.GetComponent<transport_control>() as transport_control;

		CreateGasStop();
	}

	private void CreateGasStop(){
		gui_manager comp=base.GetComponent<gui_manager>();
		// The panel is placed six units right of the current camera position.
		gasPos=comp.GetCameraPos()+new Vector3(6,0,0);
		gasRender=Instantiate(gasStop,gasPos,Quaternion.identity) as GameObject;
		// Parenting to the camera keeps the panel fixed on screen while the camera scrolls.
		gasRender.transform.parent=comp.GetCameraObj().transform;
		Component[] comps=gasRender.GetComponentsInChildren<Transform>();
		foreach (Transform child in comps){
			if (child.gameObject.name == "gas"){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="Pressed";
				buttonForward=param;
				// Speed changes come from the auto-fire event; the "Pressed" message only logs.
				buttonForward.ButtonAutoFireEvent+=GoForward;
			}if (child.gameObject.name == "stop"){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="Pressed";
				buttonBack=param;
				buttonBack.ButtonAutoFireEvent+=GoBack;
			}
			if (child.gameObject.name==("gui_vehicle_unload")){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="Unload";
				unloadRender=child.gameObject;
				// Called as soon as the unload child is found, so the unload button starts dimmed
				// and inactive.
				ActivateUnload(false);
			}
			if (child.gameObject.name==("gui_vehicle_cancel")){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="CloseVehicleMode";
			}
		}
	}
	/// <summary>
	/// False shows the button at half opacity with priority -1; true restores full opacity and
	/// priority 2.
	/// </summary>
	public void ActivateUnload(bool isActivate){
		if (isActivate==false){
			unloadRender.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.5f);
			unloadRender.GetComponent<tk2dButtonParam>().priority=-1;
		}else{
			unloadRender.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			unloadRender.GetComponent<tk2dButtonParam>().priority=2;
		}
	}
	public void Pressed(){
		Debug.Log("Pressed");
	}

	public void HideButtons(){
		// The unload button is a child of the gas panel, and both are destroyed before the gui
		// lock is released.
		Destroy(unloadRender);
		Destroy(gasRender);

		gui_manager comp=base.GetComponent<gui_manager>();
		comp.DecreasePriority();
		comp.BlockCamera(false);
	}

	/// <summary>
	/// Only changes speed here; the camera follows when ActualizeSpeed or GoBack runs.
	/// </summary>
	public void GoForward(tk2dButtonParam source){
		tC.AddSpeedPressed(true);
	}

	public void GoBack(tk2dButtonParam source){
		Debug.Log("Back code");
		tC.AddSpeedPressed(false);
		cMS.MoveCamera(tC.GetSpeed());
	}

	public void ActualizeSpeed(){
		cMS.MoveCamera(tC.GetSpeed());
	}

	/// <summary>
	/// Stops active mode and sends the vehicle back to its start; it leaves the buttons in place,
	/// since only HideButtons removes them.
	/// </summary>
	public void CloseVehicleMode(){
		Debug.Log("Code to cancel");
		transform.parent.GetComponentInChildren<transport_control>().StopActiveMode();
		transform.parent.GetComponentInChildren<transport_control>().SetStatus(vehicleClass.vehicleStates.goBackToStart);
	}
	public void Unload(){
		tC.EjectPeople();
	}

	public void DestroyButtons(){
	}
}
