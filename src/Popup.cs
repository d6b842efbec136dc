/*
 * Holds a popup's data: its type, an integer parameter and a position given at construction, plus
 * a rendered GameObject attached later with SetView.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

	public enum popupTypes{coinsCollector,startFarm,speedupFarm,farmIsReady,viewHome,startTraining,startFieldTraining,startSchoolTraining,goAcademy,goRelax,recruitPlayer}
	
	private popupTypes type;
	private int param;
	private int viewParam;
	private GameObject view;
	private Vector3 position;



	/// <summary>
	/// The view is left unset here, so GetView returns null until SetView is called.
	/// </summary>
	public Popup(popupTypes type,int param,Vector3 position){
		this.type = type;
		this.param = param;
		this.position = position;
	}

	public popupTypes GetPopupType(){
		return type;
	}

	public Vector3 GetPosition(){
		
		return position;
	}

	public int GetParam(){
		return param;
	}

	public void SetView(GameObject render){
		view = render;
	}
	
	public void SetType(popupTypes type){
		this.type =  type;
	}

	public GameObject GetView(){
		return view;
	}


}
