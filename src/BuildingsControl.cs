/*
 * Spawns the render object for each placed building at the building's position, using the prefab
 * that matches its module type. Coin collector and farm renders are parented under their own
 * control transforms. Collectors, farms, training centers, relax zones and recruiting centers are
 * recorded with their module ID in allBuildings, which the two lookup methods search. Home, field,
 * school and academy renders are neither recorded nor parented.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingsControl : MonoBehaviour {


	[SerializeField]
	private GameObject dataObj;
	[SerializeField]
	private Transform coinsCollectorControl;
	[SerializeField]
	private Transform farmControl;



	[SerializeField]
	private GameObject coinsCollectorPrefab;
	[SerializeField]
	private GameObject farmPrefab;
	[SerializeField]
	private GameObject homePrefab;
	[SerializeField]
	private GameObject gymPrefab;
	[SerializeField]
	private GameObject fieldPrefab;
	[SerializeField]
	private GameObject schoolPrefab;
	[SerializeField]
	private GameObject academyPrefab;
	[SerializeField]
	private GameObject relaxZonePrefab;
	[SerializeField]
	private GameObject recruitingPrefab;

	/// <summary>
	/// This is a linear list, and lookups return the first entry with a matching ID. If an ID is
	/// recorded twice, the earliest render wins.
	/// </summary>
	List<BuildingsInfo> allBuildings = new List<BuildingsInfo>();

	public void CreateBuilding(Building building)
	{

		UserModules userModules = dataObj.GetComponentInChildren<UserModules> ();

		UserCells userCells = dataObj.GetComponentInChildren<UserCells> ();

		Vector3 pos = building.GetPosition();

		switch (building.GetModuleType ()) {
		case Building.moduleTypes.coinsCollector:
			GameObject tmpCoinsCollector = (GameObject)Instantiate (coinsCollectorPrefab, pos, Quaternion.identity);
			tmpCoinsCollector.transform.parent = coinsCollectorControl.transform;
				CoinsCollector collector = userModules.GetCoinsCollectorByID (building.GetModuleID ());
				allBuildings.Add(new BuildingsInfo(tmpCoinsCollector,building.GetModuleID()));
				break;
		case Building.moduleTypes.farm:
			GameObject tmpFarm = (GameObject)Instantiate (farmPrefab, pos, Quaternion.identity);
			tmpFarm.transform.parent = farmControl;
				Farm farm = userModules.GetFarmByID(building.GetModuleID ());

				// A farm in work starts its FarmViewControl animation as soon as it is spawned.
				if(farm.GetFarmStatus()==Farm.farmStatuses.inWork)
					tmpFarm.GetComponent<FarmViewControl> ().StartAnimation ();
				allBuildings.Add(new BuildingsInfo(tmpFarm,building.GetModuleID()));

			break;
		case Building.moduleTypes.home:
			GameObject tmpHome = (GameObject)Instantiate (homePrefab, pos, Quaternion.identity);
			break;
		case Building.moduleTypes.trainingCenter:
			TrainCenter trainCenter = userModules.GetTraningCenterByID(building.GetModuleID());
			GameObject tmpGym = (GameObject)Instantiate (gymPrefab, pos, Quaternion.identity);
			allBuildings.Add(new BuildingsInfo(tmpGym,building.GetModuleID()));
			break;
		case Building.moduleTypes.field:
			GameObject tmpField = (GameObject)Instantiate (fieldPrefab, pos, Quaternion.identity);
			break;
		case Building.moduleTypes.school:
			GameObject tmpSchool = (GameObject)Instantiate (schoolPrefab, pos, Quaternion.identity);
			break;
		case Building.moduleTypes.academy:
			GameObject tmpAcademy = (GameObject)Instantiate (academyPrefab, pos, Quaternion.identity);
			break;
		case Building.moduleTypes.relaxZone:


			// The relax zone is drawn 0.77 units below the building position. A building at y 2
			// spawns its render at y 1.23.
			GameObject tmpRelax = (GameObject)Instantiate (relaxZonePrefab, pos+new Vector3(0,-0.77f,0), Quaternion.identity);

			allBuildings.Add(new BuildingsInfo(tmpRelax,building.GetModuleID()));
			break;
		case Building.moduleTypes.recruitingCenter:
			GameObject tmpRec = (GameObject)Instantiate (recruitingPrefab, pos, Quaternion.identity);
			allBuildings.Add(new BuildingsInfo(tmpRec,building.GetModuleID()));
			break;
		// Unknown module types spawn nothing and are not recorded.
		default:
			break;
		}

	}

	/// <summary>
	/// Reports only whether a render was recorded under this ID, not whether that object is still
	/// alive in the scene.
	/// </summary>
	public bool IsRenderExist(int moduleID){
		foreach (BuildingsInfo info in allBuildings) {
			if (info.moduleID == moduleID)
				return true;
		}
		return false;
	}

	public Transform GetRenderByModuleID(int moduleID){
		foreach (BuildingsInfo info in allBuildings) {
			if (info.moduleID == moduleID)
				return info.render.transform;
		}
		// An unknown ID logs an error and returns null, so callers need to check the result before
		// using the transform.
		Debug.LogError ("No Render obj with ID " + moduleID);
		return null;
	}

}
