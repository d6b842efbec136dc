/*
 * Sells coin packs for bux in the shop. Pack(num) opens a confirmation dialog for pack 1, 2 or 3.
 * YesButton applies the trade to the shop_scene_control on "_Control", and NoButton dismisses the
 * dialog. Start sets shop to true and nothing here clears it, so the shop checks always pass. Pack
 * also requires coins, which is set from outside. After a purchase, UpdatePrices strips the button
 * component from any "plashka" child whose pack now costs more bux than remain.
 */
using UnityEngine;

public class gui_no_money_plashka : MonoBehaviour {

	public bool coins, bux;
	private bool shop, home;

	public GameObject areYouSure;
	private GameObject areYouSureRender;

	// Use this for initialization
	void Start () {
	
		Debug.Log ("No money code here");
		shop = true;
	}

	private void Close ()
	{
		Destroy (gameObject);
	}

	private void Pack (int num)
	{
		if (num == 1)
		{
			if (coins && shop)
			{
				// The dialog uses a fixed world position, not one relative to this panel.
				// Parenting it here means Close removes it too.
				areYouSureRender = Instantiate (areYouSure, new Vector3 (-5f, 0, -8), Quaternion.identity) as GameObject;
				areYouSureRender.transform.parent = transform;
				
				Component [] allChildren = (areYouSureRender.transform).GetComponentsInChildren<Transform>();
				foreach (Transform c in allChildren)
				{
					if (c.gameObject.name == "text")
					{
						tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
						// The dialog texts are: pack 1 gives 1500 coins for 2 bux, pack 2 gives
						// 3500 for 4, and pack 3 gives 8000 for 8. These match the amounts in
						// YesButton.
						test_text.text = "buy 1500 coins for 2 bux";
					}
					if (c.gameObject.name == "yes_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						// The yes and no buttons both carry the pack number and target this
						// object.
						butt.param = 1;
					}
					
					if (c.gameObject.name == "no_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						butt.param = 1;
					}
				}
			}
		}

		if (num == 2)
		{
			if (coins && shop)
			{
				areYouSureRender = Instantiate (areYouSure, new Vector3 (-5f, 0, -8), Quaternion.identity) as GameObject;
				areYouSureRender.transform.parent = transform;
				
				Component [] allChildren = (areYouSureRender.transform).GetComponentsInChildren<Transform>();
				foreach (Transform c in allChildren)
				{
					if (c.gameObject.name == "text")
					{
						tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
						test_text.text = "buy 3500 coins for 4 bux";
					}
					if (c.gameObject.name == "yes_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						butt.param = 2;
					}
					
					if (c.gameObject.name == "no_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						butt.param = 2;
					}
				}
			}
		}

		if (num == 3)
		{
			if (coins && shop)
			{
				areYouSureRender = Instantiate (areYouSure, new Vector3 (-5f, 0, -8), Quaternion.identity) as GameObject;
				areYouSureRender.transform.parent = transform;
				
				Component [] allChildren = (areYouSureRender.transform).GetComponentsInChildren<Transform>();
				foreach (Transform c in allChildren)
				{
					if (c.gameObject.name == "text")
					{
						tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
						test_text.text = "buy 8000 coins for 8 bux";
					}
					if (c.gameObject.name == "yes_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						butt.param = 3;
					}
					
					if (c.gameObject.name == "no_button")
					{
						tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
						butt.targetObject = gameObject;
						butt.param = 3;
					}
				}
			}
		}
	}

	private void YesButton (int a)
	{
		if (shop)
		{
			if (a == 1)
			{
				// The trade changes the balances on shop_scene_control, not controlScript, and
				// this method doesn't compare bux with the price. UpdatePrices afterwards removes
				// pack buttons that the new balance can't cover.
				shop_scene_control cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();	
				cS.res_coins += 1500;
				cS.res_bux -=2;
			}
			else if (a == 2)
			{
				shop_scene_control cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();	
				cS.res_coins += 3500;
				cS.res_bux -= 4;
			}
			else if (a == 3)
			{
				shop_scene_control cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();	
				cS.res_coins += 8000;
				cS.res_bux -= 8;
			}
			
			// For any a outside 1 to 3, the dialog still closes and prices refresh, but no trade
			// is made.
			Destroy (areYouSureRender);
			UpdatePrices();
		}
	}

	private void NoButton ()
	{
		if (shop)
		{
			Destroy (areYouSureRender);
		}
	}

	private void UpdatePrices ()
	{
		shop_scene_control cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();
		Component [] allChildren = (gameObject.GetComponentsInChildren<Transform>());
		foreach (Transform c in allChildren)
		{
			if (c.gameObject.name == "plashka")
			{
				tk2dButtonParam butt = c.GetComponent<tk2dButtonParam>();
				// && binds tighter than ||, so each pair reads "pack n and bux below its price".
				// For example, with 5 bux only a pack 3 button, priced at 8, is removed.
				if (butt.param == 1 && cS.res_bux < 2 || butt.param == 2 && cS.res_bux < 4 || butt.param == 3 && cS.res_bux < 8)
				{
					// Only the tk2dButtonParam component is destroyed; the plashka object stays,
					// and Debug.Break pauses the editor at this point.
					Destroy (butt);
					Debug.Break();
				}
			}
		}
	}
}
