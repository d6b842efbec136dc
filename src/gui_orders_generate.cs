/*
 * Builds up to three order panels for the ship at current_berthID, one for each of order_1 to
 * order_3 that isn't negative, stacked 1.8 units apart. Each panel's named children get the
 * order's name, capacities, icon and profit, plus a trip time of distance divided by the berth
 * ship's speed. The "place" button gets the order index and targets "_GUIControl".
 */
using UnityEngine;

public class gui_orders_generate : MonoBehaviour {

	public GameObject panelCasual;

	private controlScript cS;
	public int current_berthID;

	private GameObject[] am = new GameObject[5];
	
	// Use this for initialization
	void Start () {

		cS = GameObject.Find("_Control").GetComponent<controlScript>();

		for (int num=0; num<3; num++)
		{
			// -1 doubles as the empty-slot marker that the check below skips.
			int actOrd = -1;
			if (num == 0)
			{
				actOrd = cS.list_berths[current_berthID].order_1;
			}
			else if (num == 1)
			{
				actOrd = cS.list_berths[current_berthID].order_2;
			}
			else if (num == 2)
			{
				actOrd = cS.list_berths[current_berthID].order_3;
			}
			else Debug.LogWarning ("NO ANY ORDERS FOR THAT SHIP");

			// An empty order slot of -1 builds no panel.
			if (actOrd < 0) continue;

			// The panel is stored by row.
			am[num] = Instantiate(panelCasual, transform.position + new Vector3(0, 1.5f - 1.8f * num, -1), Quaternion.identity) as GameObject;
			am[num].transform.parent = transform;
			// The search includes the panel root and all its descendants, so any of them whose
			// name matches is filled.
			Component [] allChildren = (am[num].transform).GetComponentsInChildren<Transform>();

			foreach (Transform child in allChildren)
			{
				if (child.gameObject.name == "name")
				{
					tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
					test_text.text = cS.list_allOrders[actOrd].name;
				}
				
				if (child.gameObject.name == "ppl")
				{
					tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
					test_text.text = cS.list_allOrders[actOrd].max_ppl.ToString();
				}
				
				if (child.gameObject.name == "cargo")
				{
					tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
					test_text.text = cS.list_allOrders[actOrd].max_cargo.ToString();
				}
				
				if (child.gameObject.name == "img")
				{
					tk2dSprite id = child.GetComponent<tk2dSprite>();
					id.SetSprite(id.GetSpriteIdByName(cS.list_allOrders[actOrd].iconName));
				}
				
				if (child.gameObject.name == "time")
				{
					tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
					// The trip time uses the ship docked at this berth, e.g. a distance of 120 at
					// speed 40 gives 3.
					test_text.text = (cS.list_allOrders[actOrd].distance / cS.list_ships[cS.list_berths[current_berthID].shipUniqueID].speed).ToString();
				}
				
				if (child.gameObject.name == "profit")
				{
					tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
					test_text.text = cS.list_allOrders[actOrd].profit.ToString();
				}

				if (child.gameObject.name == "place")
				{
					tk2dButtonParam butt = child.GetComponent<tk2dButtonParam>();
					// The param is the order's index in list_allOrders, not the row number.
					butt.param = actOrd;
					butt.targetObject = GameObject.Find("_GUIControl");
				}
			}
		}
	}
}
