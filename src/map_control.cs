/*
 * Shows the other-map object and points its tk2dButtonParam target at the object passed in.
 */
using UnityEngine;

public class map_control : MonoBehaviour {

	[SerializeField]
	private GameObject anotherMap;
	
	public void ShowSwitchButton(GameObject tmp_targetObj)
	{
		this.anotherMap.SetActive (true);
		tk2dButtonParam tk2d = anotherMap.GetComponent<tk2dButtonParam>();
		tk2d.targetObject = tmp_targetObj;
	}
}
