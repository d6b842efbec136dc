/*
 * Reveals cargo children one at a time. Each AddCargo call raises a counter and enables the
 * renderer and fade script of the child named cargo plus that number, so the first call shows
 * cargo1.
 */
using UnityEngine;

public class ship_cargo_control : MonoBehaviour {
	private int total_cargo;
	
	public void AddCargo(){
		total_cargo++;
		ActivateCargo(total_cargo);
	}
	
	private void ActivateCargo(int num){
		Debug.LogWarning("BROTHER");
		string tmp_name = string.Join("", new string[]{"cargo", num.ToString()});
		Debug.LogWarning("tmp_name "+tmp_name);
		Transform[] allcomponents = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in allcomponents) {
			if(t.gameObject.name == tmp_name){
				t.GetComponent<MeshRenderer>().enabled = true;
				t.GetComponent<service_goFromAlpha>().enabled = true;
			}
		}
	}
}
