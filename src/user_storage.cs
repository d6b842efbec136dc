using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Routes elements to storages by storage type. AddCargo adds to every matching storage, while
/// GetStorageByType and CheckForElement use only the first match and return null or false after
/// logging when none matches.
/// </summary>
public class user_storage : MonoBehaviour {
	public List<storageClass> user_storages = new List<storageClass>();

	public void AddCargo(elementClass.elementTypes type, storageClass.storageTypes storageType){
		foreach (storageClass tmpStorage in user_storages){
			if (tmpStorage.GetStorageType() == storageType){
				tmpStorage.AddCargo(type);
			}
		}
	}

	public storageClass GetStorageByType(storageClass.storageTypes storageType){
		foreach (storageClass tmpStorage in user_storages){
			if (tmpStorage.GetStorageType() == storageType){
				return tmpStorage;
			}
		}
		Debug.LogError("No storage with type " + storageType);
		return null;
	}

	public bool CheckForElement(elementClass.elementTypes type, int count){
		user_resources tmp_user_resources = this.GetComponent<user_resources>();
		// The storage type comes from the element's own entry in the user_resources component on
		// this same object.
		storageClass.storageTypes tmp_storageType = tmp_user_resources.GetElementByType(type).GetStorageType();
		foreach (storageClass tmpStorage in user_storages){
			if (tmpStorage.GetStorageType() == tmp_storageType){
				return tmpStorage.CheckForCargo(type, count);
			}
		}

		Debug.LogError("Can't find storage for type " + tmp_storageType);
		return false;
	}
}
