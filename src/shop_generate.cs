/*
 * Builds one shop panel, parented under this object, for each ship in controlScript.list_allships
 * that is marked for sale. Each panel's children are found by name and filled from that ship's
 * entry: title, capacities, image, price and the buy button, which sends the ship's list index to
 * _GUIControl.
 */
using UnityEngine;

// attache to every gameObject which has shop slots
public class shop_generate : MonoBehaviour {

    public GameObject panelCasual;
    controlScript cS;
    /// <summary>
    /// Only five panels fit on screen. Start resizes am to the length of list_allships, so every
    /// index that is on sale has a slot.
    /// </summary>
    GameObject[] am = new GameObject[5];
    public int slotID = -1;

	// Use this for initialization
	void Start () {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
        am = new GameObject[cS.list_allships.Count];
        for (int i  = 0; i < cS.list_allships.Count; i ++)
        {
            if (cS.list_allships[i].inSale)
            {
                // Panels are spaced by list index, not by how many ships are on sale, so a ship
                // not for sale leaves a 1.8 unit gap and a null entry in am. Index 2 sits at y =
                // 0.5 - 3.6 = -3.1 relative to this object.
                am[i] = Instantiate(panelCasual, transform.position + new Vector3(0f, (0.5f - 1.8f * i) , -1f), Quaternion.identity) as GameObject;
                am[i].transform.parent = transform;
                Transform[] allChildren = am[i].transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in allChildren)
                {
                    // Ships with sell_type 1 get the VIP background sprite.
                    if (cS.list_allships[i].sell_type ==1 && child.gameObject.name == "gui_harbor_plashka")
                    {
                        tk2dSprite tmp_tk2 = child.GetComponent<tk2dSprite>();
                        tmp_tk2.SetSprite(tmp_tk2.GetSpriteIdByName("harbor_plashka_vip"));
                    }

                    
                    if (child.gameObject.name == "name")
                    {
                        tk2dTextMesh tmp_tk2 = child.GetComponent<tk2dTextMesh>();
                        tmp_tk2.text = cS.list_allships[i].name;
                    }

                    if (child.gameObject.name == "ppl")
                    {
                        tk2dTextMesh tmp_tk2 = child.GetComponent<tk2dTextMesh>();
                        tmp_tk2.text = cS.list_allships[i].ppl_capacity.ToString();
                    }

                    if (child.gameObject.name == "cargo")
                    {
                        tk2dTextMesh tmp_tk2 = child.GetComponent<tk2dTextMesh>();
                        tmp_tk2.text = cS.list_allships[i].cargo_capacity.ToString();
                    }

                    if (child.gameObject.name == "img")
                    {
                        tk2dSprite tmp_tk2 = child.GetComponent<tk2dSprite>();
                        tmp_tk2.SetSprite(tmp_tk2.GetSpriteIdByName(cS.list_allships[i].spriteName));
                        tmp_tk2.scale = new Vector3(cS.list_allships[i].scaleFactor, cS.list_allships[i].scaleFactor, 1f);
                    }

                    if (child.gameObject.name == "cost")
                    {
                        tk2dTextMesh tmp_tk2 = child.GetComponent<tk2dTextMesh>();
                        // A price of -1 marks a currency as unused. Coins are shown when premium
                        // is -1, and premium is shown when coins is -1. If neither is -1, the text
                        // is left as it was and a warning is logged.
                        if (cS.list_allships[i].shop_buy_premium == -1)
                        {
                            tmp_tk2.text = cS.list_allships[i].shop_buy_coins.ToString();
                        }
                        else if (cS.list_allships[i].shop_buy_coins == -1)
                        {
                            tmp_tk2.text = cS.list_allships[i].shop_buy_premium.ToString();
                        }
                        else Debug.LogWarning("Cost of the ship is not actual");
                    }

                    // Premium-only ships also swap the currency icon to bux.
                    if (child.gameObject.name == "cost_img" && cS.list_allships[i].shop_buy_coins == -1)
                    {
                        tk2dSprite tmp_tk2 = child.GetComponent<tk2dSprite>();
                        tmp_tk2.SetSprite(tmp_tk2.GetSpriteIdByName("bux"));
                    }

                    if (child.gameObject.name == "buy")
                    {
                        tk2dButtonParam tmp_tk2 = child.GetComponent<tk2dButtonParam>();
                        // The parameter is the ship's index into list_allships, which the button
                        // sends to _GUIControl.
                        tmp_tk2.param = i;
                        tmp_tk2.targetObject = GameObject.Find("_GUIControl");
                    }
                }
            }
        }
	}
}
