using UnityEngine;

public class GUIControl : MonoBehaviour {
	//Main Scene object reference
	[SerializeField]
	private GameObject sceneObj;
	


	/*	Return referent to game scene object */
	public GameObject GetSceneObj(){
		return sceneObj;
	}

	/*	Return referent to data prefaby object */
	public GameObject GetDataObj(){
		// Needs a parent holding a SceneControl.
		return transform.parent.GetComponent<SceneControl>().GetDataObj();
		
	}
	
}
