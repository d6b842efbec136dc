/*
 * Spawns the resource panel prefab at the world origin and gives its view the transform of uRObj;
 * UpdateResources then asks that view to refresh gold, premium, level, oil and experience, so
 * CreateResPanel must run first or gRPV is still null.
 */
using UnityEngine;
using System.Collections; //not erquired

public class gui_res_panel_control : MonoBehaviour {

	[SerializeField]
	private GameObject panel_user_resources;
	private GameObject panel_user_resources_render;

	[SerializeField]
	private GameObject uRObj;
	private gui_res_panel_view gRPV;

	public void CreateResPanel() {

		panel_user_resources_render = Instantiate (panel_user_resources, Vector3.zero, Quaternion.identity) as GameObject;
		gRPV = panel_user_resources_render.GetComponent<gui_res_panel_view>();
		gRPV.SetResources (uRObj.transform);
	}

	public void UpdateResources() {
		gRPV.UpdateGold ();
		gRPV.UpdatePremium ();
		gRPV.UpdateLevel ();
		gRPV.UpdateOil ();
		gRPV.UpdateExp ();
	}
}
