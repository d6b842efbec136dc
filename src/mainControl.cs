/*
 * Gives other scripts access to the serialized data object reference.
 */
using UnityEngine;

public class mainControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public GameObject GetDataObj()
	{
		return dataObj;
	}

}
