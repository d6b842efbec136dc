/*
 * Instantiates the serialized coin collector prefab at the world origin and keeps the new instance
 * in coinsCollectorRender; each call adds another instance.
 */
using UnityEngine;

public class CoinsCollectorViewControl : MonoBehaviour {

	[SerializeField]
	private GameObject coinsCollectorDefault;
	private GameObject coinsCollectorRender;

	private Vector3 position = new Vector3(0,0,0);

	public void CreateCoinsCollectorView(){
		coinsCollectorRender = (GameObject)Instantiate(coinsCollectorDefault,position,Quaternion.identity);
	}
}
