/*
 * ShowNoRes activates the serialized noResource object; nothing in this class hides it again.
 */
using UnityEngine;

public class RealShopInfo : MonoBehaviour {

	[SerializeField]
	private Transform noResource;

	public void ShowNoRes () {
		noResource.gameObject.SetActive(true);
	}

}
