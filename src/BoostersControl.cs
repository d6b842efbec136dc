/*
 * Spawns the boosters info prefab at a fixed offset and parents it to the camera object so it
 * follows the view.
 */
using UnityEngine;

public class BoostersControl : MonoBehaviour 
{
	[SerializeField]
	private Transform cameraObj;

	[SerializeField]
	private GameObject boostersInfo;

	private Vector3 boostersPos = new Vector3(-4.8f,-2.8f,0);

	public BoostersControl ()
	{
		
	}

	public void ShowBoostersInfo()
	{
		Debug.Log ("Boosters created");
		GameObject render = Instantiate (boostersInfo, boostersPos, Quaternion.identity) as GameObject;
		render.transform.parent = cameraObj.transform;
	}
}
