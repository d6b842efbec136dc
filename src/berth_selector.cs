/*
 * Picks the berth prefab set in the inspector for a berth type: four berth styles and three
 * service types, with wooden as the fallback.
 */
using UnityEngine;

public class berth_selector : MonoBehaviour {
	/// <summary>
	/// Each prefab field is set in the inspector; a field left unassigned makes its type return no
	/// prefab.
	/// </summary>
	[SerializeField] private GameObject wooden;
	[SerializeField] private GameObject stone;
	[SerializeField] private GameObject blueStone;
	[SerializeField] private GameObject japan;
	[SerializeField] private GameObject service_preparingBuilding;
	[SerializeField] private GameObject service_brokenForSale;
	[SerializeField] private GameObject service_inBuilding;

	/// <summary>
	/// The berth prefab of a type.
	/// </summary>
	public GameObject SelectPrefabByType(local_berthclass.berthTypes type){
		switch (type) {
			case local_berthclass.berthTypes.wooden :
				return wooden;
			case local_berthclass.berthTypes.stone :
				return stone;
			case local_berthclass.berthTypes.blueStone :
				return blueStone;
			case local_berthclass.berthTypes.japan :
				return japan;
			case local_berthclass.berthTypes.service_preparingBuilding :
				return service_preparingBuilding;
			case local_berthclass.berthTypes.service_brokenForSale :
				return service_brokenForSale;
			case local_berthclass.berthTypes.service_inBuilding :
				return service_inBuilding;
			// Any berth type without its own case gets the wooden prefab.
			default :
				return wooden;
		}
	}
}
