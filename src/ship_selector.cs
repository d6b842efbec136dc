/*
 * Maps a ship type to one of three serialized prefabs. Any type without its own case falls back to
 * the casual_04_test prefab.
 */
using UnityEngine;

public class ship_selector : MonoBehaviour {
	[SerializeField] private GameObject casual_05_river;
	[SerializeField] private GameObject casual_08_galera;
	[SerializeField] private GameObject casual_04_test;

	public GameObject GetShipPrefabByType(shipClass.shipTypes type){
		Debug.Log("TT" + type);
		switch (type) {
			case shipClass.shipTypes.casual_04_test :
				return casual_04_test;
			case shipClass.shipTypes.casual_05_river :
				return casual_05_river;
			case shipClass.shipTypes.casual_08_galera :
				return casual_08_galera;
			default :
				return casual_04_test;
		}
	}
}
