/*
 * Holds the list of humans and queries it by berth and place. Humans of place unassigned count
 * toward, and can be handed out for, any place.
 */
using UnityEngine;
using System.Collections.Generic;

public class user_humans : MonoBehaviour {
	public List<humanClass> users_humans = new List<humanClass>();

	public List<humanClass> GetHumansByBerth(int berthPos){
		List<humanClass> humansList = new List<humanClass>();
		foreach (humanClass tmpHuman in users_humans) {
			if (tmpHuman.GetBerthID() == berthPos){
				humansList.Add(tmpHuman);
			}
		}
		return humansList;
	}

	/// <summary>
	/// Counts only exact place matches, unlike GetHumansCountByPlaces, which also counts unassigned
	/// humans at the berth.
	/// </summary>
	public int GetHumansCountByType(List<humanClass> tmpHumans, global_tripClass.tripPlace place){
		int counterHumansByPlace = 0;
		foreach (humanClass human in tmpHumans){
			if (human.GetPlace() == place){
				counterHumansByPlace++;
			}
		}
		return counterHumansByPlace;
	}

	public int GetHumansCountByPlaces(int berthID, global_tripClass.tripPlace place){
		int counterHumansByPlace = 0;
		foreach (humanClass human in users_humans){
			if (human.GetPlace() == place || human.GetPlace() == global_tripClass.tripPlace.unassigned){
				if (human.GetBerthID() == berthID){
					counterHumansByPlace++;
				}
			}
		}
		return counterHumansByPlace;
	}

	/// <summary>
	/// Returns the smallest ID from 0 upward not held by any human, or the count when 0 to count-1
	/// are all taken; with IDs 0, 1 and 3 it returns 2.
	/// </summary>
	public int GetFreeID(){
		int humansLength = users_humans.Count;
		for (int i = 0; i < humansLength; i++){
			bool isBusy = false;
			foreach(humanClass tmpUser in users_humans){
				if (tmpUser.GetID() == i){
					isBusy = true;
					break;
				}
			}
			if (!isBusy){
				return i;
			}
		}
		return humansLength;
	}

	/// <summary>
	/// Removes only the first human with that ID; an unknown ID logs and changes nothing.
	/// </summary>
	public void DestroyHumanByID(int id){
		int foundIndex = -1;
		for (int i = 0; i < users_humans.Count; i++){
			if (users_humans[i].GetID() == id){
				foundIndex = i;
				break;
			}
		}
		if (foundIndex == -1){
			Debug.LogError("No human with that ID");
		} else {
			users_humans.RemoveAt(foundIndex);
		}
	}

	/// <summary>
	/// Returns the first human of that place or unassigned, or null after logging an error.
	/// </summary>
	public humanClass GetHuman(int berthID, global_tripClass.tripPlace tmpPlace){
		// List order decides the result, so an unassigned human earlier in the list is picked
		// before a matching one.
		foreach (humanClass tmpHuman in users_humans){
			if (tmpHuman.GetBerthID() == berthID && (tmpHuman.GetPlace() == tmpPlace || tmpHuman.GetPlace() == global_tripClass.tripPlace.unassigned)){
				return tmpHuman;
			}
		}
			

		Debug.LogError("No human with params Berth " + berthID + " place " + tmpPlace.ToString());
		return null;
	}

}
