/*
 * Holds serialized references to the data object and a players center object.
 */
using UnityEngine;

public class PlayersUpgradeControl : MonoBehaviour {

	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private GameObject playersCenter;

	public void OpenPlayersCenter(){

	}


}
