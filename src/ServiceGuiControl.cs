/*
 * Shows a loading overlay: it locks the camera, raises GUI priority and spawns the overlay 5 units
 * in front of the camera under this object, without storing the instance.
 */
using UnityEngine;

public class ServiceGuiControl : MonoBehaviour 
{
	[SerializeField]
	private GameObject showLoading;
	
	private Vector3 correctingPos = new Vector3(0f, 0f, 5f);

	public void ShowLoading()
	{
		gui_manager gManager = transform.parent.GetComponent<gui_manager>();
		
		gManager.BlockCamera(true);
		gManager.IncreasePriority();

		GameObject showLoadingRender = (GameObject)Instantiate(showLoading, gManager.GetCameraPos() + correctingPos, Quaternion.identity);			
		showLoadingRender.transform.parent = gameObject.transform;
	}
}
