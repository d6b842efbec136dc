/*
 * Lays out a two-by-two grid of order cards for the berth's ship. In event mode, the first card
 * shows the berth's event order and the next two show order_1 and order_2. Otherwise the cards
 * show order_1 to order_3. The fourth cell is a casual panel in event mode and a blocked panel
 * otherwise. The first three cards get a button that carries the order index and targets
 * "_GUIControl", plus name, description, icon, trip time and reward.
 */
using UnityEngine;

public class gui_orders_newgenerate : MonoBehaviour 
{
	public GameObject panelCasual;
	public GameObject panelEvent;

	public GameObject panelBlocked;

	private controlScript cS;
	public int current_berthID;
	
	private GameObject[] am = new GameObject[5];

	void Start () 
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		
		for (int num=0; num<4; num++)
		{
			int actOrd = -1;
			if (num == 0)
			{
				if (cS.inEvent)
				{
					actOrd = cS.list_berths[current_berthID].order_event;
					// Cells are placed left and right at x -2.2 and 2.1, and top and bottom at y
					// 0.67 and -1.5.
					am[num] = Instantiate(panelEvent, transform.position + new Vector3(-2.2f, 0.67f, -1), Quaternion.identity) as GameObject;
				}
				else
				{
					actOrd = cS.list_berths[current_berthID].order_1;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(-2.2f, 0.67f, -1), Quaternion.identity) as GameObject;
				}
			}
			else if (num == 1)
			{
				if (cS.inEvent)
				{
					actOrd = cS.list_berths[current_berthID].order_1;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(2.1f, 0.67f, -1), Quaternion.identity) as GameObject;
				}
				else
				{
					actOrd = cS.list_berths[current_berthID].order_2;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(2.1f, 0.67f, -1), Quaternion.identity) as GameObject;
				}
			}
			else if (num == 2) 
			{
				if (cS.inEvent)
				{
					actOrd = cS.list_berths[current_berthID].order_2;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(-2.2f, -1.5f, -1), Quaternion.identity) as GameObject;
				}
				else
				{
					actOrd = cS.list_berths[current_berthID].order_3;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(-2.2f, -1.5f, -1), Quaternion.identity) as GameObject;
				}
			}
			else
			{
				if (cS.inEvent)
				{
					// The 0 here is never read, because the fourth cell skips the filling block
					// below.
					actOrd = 0;
					am[num] = Instantiate(panelCasual, transform.position + new Vector3(2.1f, -1.5f, -1), Quaternion.identity) as GameObject;
				}
				else
				{
					actOrd = 0;
					am[num] = Instantiate(panelBlocked, transform.position + new Vector3(2.1f, -1.5f, -1), Quaternion.identity) as GameObject;
				}
			}

			am[num].transform.parent = transform;
			// Each shown order's panel gets its text and a button target.
			// The fourth cell is never filled in either mode.
			if (num!=3)
			{
				// Here the button component sits on the panel root itself, not on a named child.
				tk2dButtonParam butt = am[num].GetComponent<tk2dButtonParam>();
				butt.param = actOrd;
				butt.targetObject = GameObject.Find("_GUIControl");

				Component [] allChildren = (am[num].transform).GetComponentsInChildren<Transform>();
				
				foreach (Transform child in allChildren)
				{
					if (child.gameObject.name == "name")
					{
						tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
						test_text.text = cS.list_allOrders[actOrd].name;
					}
					
					if (child.gameObject.name == "title")
					{
						tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
						test_text.text = cS.list_allOrders[actOrd].description;
					}
					
					if (child.gameObject.name == "img")
					{
						tk2dSprite id = child.GetComponent<tk2dSprite>();
						id.SetSprite(id.GetSpriteIdByName(cS.list_allOrders[actOrd].iconName));
					}
					
					if (child.gameObject.name == "timer")
					{
						tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
						// The trip time is the order distance divided by the speed of the ship at
						// this berth, as in gui_orders_generate.
						test_text.text = (cS.list_allOrders[actOrd].distance / cS.list_ships[cS.list_berths[current_berthID].shipUniqueID].speed).ToString();
					}
					
					if (child.gameObject.name == "reward")
					{
						// The reward scales with the ship's passenger capacity, e.g. a profitCoef
						// of 1.5 with capacity 20 shows 30.
						float val = cS.list_allOrders[actOrd].profitCoef * cS.list_ships[cS.list_berths[current_berthID].shipUniqueID].ppl_capacity;
						tk2dTextMesh test_text = child.GetComponent<tk2dTextMesh>();
						test_text.text = val.ToString();
					}
				}
			}
		}
	}
}
