/*
 * Every frame, writes the coin and bux totals from the shop_scene_control on "_Control" into the
 * active child text meshes named coins and bux.
 */
using UnityEngine;

public class gui_actual_shopres : MonoBehaviour {

	// Use this for initialization
	shop_scene_control s_cS;
	
	void Start () {
		s_cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();
	}
	
	// Update is called once per frame
	void Update () {
		Transform[] trsForms = transform.GetComponentsInChildren<Transform>();
		foreach (Transform trs in trsForms)
		{
			if (trs.gameObject.name == "coins")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = s_cS.res_coins.ToString();
			}
			if (trs.gameObject.name == "bux")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = s_cS.res_bux.ToString();
			}
		}
	}
}
