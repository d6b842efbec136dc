/*
 * Removes count units of an element from every storage of the type user_resources maps that
 * element to, calling RemoveCargo once per unit.
 */
using UnityEngine;

public class storage_control_final : MonoBehaviour {
	[SerializeField] private GameObject dataObj;

	public void RemoveCargo(elementClass.elementTypes type, int count){
		user_storage tmpStorages = dataObj.GetComponent<user_storage>();
		user_resources tmpResources = dataObj.GetComponent<user_resources>();
		storageClass.storageTypes tmp_storageType = tmpResources.GetStorageByElementType(type);
		foreach (storageClass tmp_storage in tmpStorages.user_storages){
			if (tmp_storage.GetStorageType() == tmp_storageType){
				for (int i = 0; i < count; i++){
					tmp_storage.RemoveCargo(type);
				}
			}
		}
	}

}
