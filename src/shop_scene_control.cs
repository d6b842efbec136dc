/*
 * Runs the ship shop scene. Start parses ship definitions from an XML config into list_allships,
 * asks the scene's system_saveload to fill list_ships with owned ships, creates the preview ship
 * and shows ship 0. Choosing a list entry goes through ChangeSprite, which spawns a black overlay
 * and highlights the entry. Update fades that overlay in, swaps the preview at full opacity, then
 * fades it out and destroys it. BuyShip opens a confirmation or a not-enough-money popup, and the
 * confirmation's buttons carry parameters that YesButton and NoButton act on.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml;
using UnityEngine.UI;
using TMPro;

public class shop_scene_control : MonoBehaviour {

    /// <summary>
    /// Ship IDs bought since the last Save, each followed by '*'. system_saveload.Save appends this
    /// to its own string and then empties it.
    /// </summary>
    public string newShips;
    public GameObject blackScr;
    GameObject blackScrRender;
    public GameObject shipObj;
    GameObject shipObjRender;
    public GameObject buyButton;
    public GameObject infoView;
    public GameObject areYouSure;
    GameObject areYouSureRender;
    public GameObject noMoney;
    GameObject noMoneyRender;
    public GameObject noBux;
    GameObject noBuxRender;
    public GameObject youHaveRender;
    /// <summary>
    /// While Start parses, name holds the most recently opened XML element name and value holds its
    /// text.
    /// </summary>
    string name, value;
    short i, j;
    /// <summary>
    /// shipPressed stays true for a whole fade and blocks new selections in ChangeSprite.
    /// backToAlpha marks the fade-out half.
    /// </summary>
    bool shipPressed, backToAlpha;
    string lastAtribute = "-1";
    tk2dSprite fadeToBlack;
    float tmp_color;
    /// <summary>
    /// The ship the current or most recent fade shows. It starts at -1, so the first selection of
    /// any real ID passes ChangeSprite's check.
    /// </summary>
    int tmp_shipID = -1;

    /// <summary>
    /// res_coins and res_bux are overwritten in Start with 1000 and 100.
    /// </summary>
    public int res_coins, res_bux, res_level = 1;

    private system_saveload save_load;

    public List<global_shipsClass> list_allships = new List<global_shipsClass>();
    public List<global_shipsClass> list_ships = new List<global_shipsClass>();

    /// <summary>
    /// The pending purchase. BuyShip sets it when it opens the confirmation, and YesButton spends
    /// it.
    /// </summary>
    int tmp_ship_id, tmp_buy_value;
    /// <summary>
    /// IDs bought while this scene is open. YouHaveThis counts them together with the saved
    /// list_ships.
    /// </summary>
    List<int> boughtShips = new List<int>();
    /// <summary>
    /// Set after a purchase so that ChangeSprite runs even though the same ship is already
    /// selected.
    /// </summary>
    bool moveShip;

	void Start () 
    {
        res_coins = 1000;
        res_bux = 100;
        // Collects element-name to text pairs for one ship. Each closing ship tag hands it to the
        // global_shipsClass constructor. It is emptied whenever an element with attributes is
        // read, and dic.Add throws ArgumentException if a name repeats before the next clear.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        using (XmlReader reader = XmlReader.Create("Assets/Configs/shipsConfig.xml"))
        {
            if(reader == null)
            {
                Debug.LogError("Can't read .xml file");
            }

            global_shipsClass tmpClass;
            int count = 0;

            // For example, <ship id="2"><price>50</price></ship> clears dic at the id attribute,
            // adds "price" mapped to "50" at the text node, and builds one global_shipsClass at
            // </ship>.
            while (reader.Read()) {
                if(reader.NodeType == XmlNodeType.Element)
                {
                    name = reader.Name;
                    while(reader.MoveToNextAttribute())
                    {
                        if(lastAtribute != lastAtribute)
                        {
                            lastAtribute = reader.Value;
                            dic.Clear();
                        }
                        dic.Clear();
                    }
                }
                else if(reader.NodeType == XmlNodeType.Text)
                {
                    value = reader.Value;
                    dic.Add(name, value);
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "ship")
                {
                    tmpClass = new global_shipsClass(dic);
                    list_allships.Add(tmpClass);
                    count++;
                }
            }
        }

        Debug.Log(list_allships.Count.ToString());

        // Load matches saved IDs against list_allships, so the parse above has to come first.
        save_load = GameObject.Find("save/load").GetComponent<system_saveload>();
        save_load.Load();


        // The preview ship is created once. ShowShip only swaps its sprites.
        shipObjRender = Instantiate(shipObj, new Vector3(-5.5f, 1.0f, 5), Quaternion.identity);

        ShowShip(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha changes by 1.5 per second, so each half of the fade takes about 0.67 s. The
        // preview is swapped at the dark midpoint, which hides the change.
        if (shipPressed)
        {
            if (fadeToBlack != null)
            {
                if (!backToAlpha)
                {
                    if (fadeToBlack.color.a < 1)
                    {
                        tmp_color += Time.deltaTime * 1.5f;
                        fadeToBlack.color = new Color(fadeToBlack.color.r, fadeToBlack.color.g, fadeToBlack.color.b, tmp_color);
                    }
                    else
                    {
                        if (!backToAlpha)
                        {
                            backToAlpha = true;
                            // The buy button is re-enabled here because YesButton hides it after a
                            // purchase.
                            buyButton.SetActive(true);
                            ShowShip(tmp_shipID);
                            YouHaveThis(tmp_shipID);
                        }
                    }
                }

                if (backToAlpha)
                {
                    if (fadeToBlack.color.a > 0)
                    {
                        tmp_color -= Time.deltaTime * 1.5f;
                        fadeToBlack.color = new Color(fadeToBlack.color.r, fadeToBlack.color.g, fadeToBlack.color.b, tmp_color);
                    }
                    else
                    {
                        if (backToAlpha)
                        {
                            backToAlpha = false;
                            shipPressed = false;
                            // Each selection creates its own overlay, so the overlay is destroyed
                            // at the end of every fade.
                            Destroy(blackScrRender);
                        }
                    }
                }
            }
            else
            {
                Debug.LogWarning("ftb is null");
            }
        }
    }

    int oldShip = -1;

    void ChangeSprite(int shipID)
    {
        // This proceeds only when no fade is running and a different ship is chosen, or when
        // moveShip forces it after a purchase. Anything else is ignored with a warning.
        if ((!shipPressed && tmp_shipID != shipID) || moveShip)
        {
            blackScrRender = Instantiate(blackScr, new Vector3(-6.0f, 0, -9.5f), Quaternion.identity);

            shipPressed = true;

            fadeToBlack = blackScrRender.GetComponent<tk2dSprite>();
            tmp_shipID = shipID;

            moveShip = false;

            // List entries under "Content" are named by ship ID (shop_scroll_area names them that
            // way), so the name match finds the entry. The chosen entry gets the selected
            // background and hides its plashka, money icon and price. The previous entry (oldShip)
            // gets all of these restored.
            Transform[] child = GameObject.Find("Content").GetComponentsInChildren<Transform>();
            foreach (Transform now_child in child)
            {
                if (now_child.gameObject.name == shipID.ToString())
                {
                    Transform[] nChild = now_child.GetComponentsInChildren<Transform>();
                    foreach(Transform nComp in nChild)
                    {
                        if(nComp.name == "background")
                        {
                            tk2dSprite tmpS = nComp.GetComponent<tk2dSprite>();
                            tmpS.SetSprite("shop_plashka_selected");
                            tmpS.MakePixelPerfect();
                        }

                        if(nComp.name == "plashka")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = false;
                        }

                        if (nComp.name == "money_ico")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = false;
                        }

                        if (nComp.name == "price")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = false;
                        }
                    }
                }

                if (oldShip != -1 && now_child.gameObject.name == oldShip.ToString())
                {
                    Transform[] nChild = now_child.GetComponentsInChildren<Transform>();
                    foreach (Transform nComp in nChild)
                    {
                        if (nComp.name == "background")
                        {
                            tk2dSprite tmpS = nComp.GetComponent<tk2dSprite>();
                            tmpS.SetSprite("shop_plashka");
                            tmpS.MakePixelPerfect();
                        }

                        if (nComp.name == "plashka")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = true;
                        }

                        if (nComp.name == "money_ico")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = true;
                        }

                        if (nComp.name == "price")
                        {
                            MeshRenderer tmpMR = nComp.GetComponent<MeshRenderer>();
                            tmpMR.enabled = true;
                        }
                    }
                }
            }

            // Remembered so that the next selection can restore this entry's look.
            oldShip = shipID;


        }
        else
        {
            Debug.LogWarning("GoGoGo");
        }
    }

    /// <summary>
    /// Finds the first ship with this ID and updates the preview's body, back and window sprites.
    /// It also sets the buy button's param to the ID and shows the price with its currency. A coin
    /// price of -1 means the ship is sold for bux: for example, shop_buy_coins -1 with
    /// shop_buy_premium 20 shows "20" with the "bux" icon. An unknown ID changes nothing.
    /// </summary>
    void ShowShip(int id)
    {
        foreach (global_shipsClass now_ship in list_allships)
        {
            if (now_ship.shipTypeID == id)
            {
                Transform[] child = shipObjRender.GetComponentsInChildren<Transform>();
                foreach (Transform now_child in child)
                {
                    if(now_child.gameObject.name == "body")
                    {
                        tk2dSprite tmpSprite = now_child.GetComponent<tk2dSprite>();
                        tmpSprite.SetSprite(now_ship.spriteName);
                        tmpSprite.MakePixelPerfect();
                    }

                    if (now_child.gameObject.name == "back")
                    {
                        tk2dSprite tmpSprite = now_child.GetComponent<tk2dSprite>();
                        tmpSprite.SetSprite(now_ship.spriteSubName);
                        tmpSprite.MakePixelPerfect();
                    }

                    if (now_child.gameObject.name == "window")
                    {
                        tk2dSprite tmpSprite = now_child.GetComponent<tk2dSprite>();
                        tmpSprite.SetSprite(now_ship.spriteGlassName);
                        tmpSprite.MakePixelPerfect();
                    }
                }

                Transform[] child2 = buyButton.GetComponentsInChildren<Transform>();
                tk2dButtonParam tmpBtnP = buyButton.GetComponent<tk2dButtonParam>();
                tmpBtnP.param = now_ship.shipTypeID;
                foreach(Transform now_child in child2)
                {
                    if(now_child.gameObject.name == "count")
                    {
                        tk2dTextMesh tmpTTMesh = now_child.GetComponent<tk2dTextMesh>();
                        if (now_ship.shop_buy_coins != -1)
                        {
                            tmpTTMesh.text = now_ship.shop_buy_coins.ToString();
                        }
                        else
                        {
                            tmpTTMesh.text = now_ship.shop_buy_premium.ToString();
                        }
                    }

                    if(now_child.gameObject.name == "money_icon")
                    {
                        tk2dSprite tmpSprite = now_child.GetComponent<tk2dSprite>();
                        if (now_ship.shop_buy_coins != -1)
                        {
                            tmpSprite.SetSprite("coin");
                        }
                        else 
                        {
                            tmpSprite.SetSprite("bux");
                        }
                        tmpSprite.MakePixelPerfect();
                    }
                }

                Transform[] child3 = infoView.GetComponentsInChildren<Transform>();
                foreach(Transform now_child in child3)
                {
                    if(now_child.gameObject.name == "name")
                    {
                        tk2dTextMesh tmpTMesh = now_child.GetComponent<tk2dTextMesh>();
                        tmpTMesh.text = now_ship.name.ToString();
                    }

                    if(now_child.gameObject.name == "ppl")
                    {
                        tk2dTextMesh tmpTMesh = now_child.GetComponent<tk2dTextMesh>();
                        tmpTMesh.text = now_ship.ppl_capacity.ToString();
                    }
                }


                break;
            }
        }
    }

    /// <summary>
    /// A coin price other than -1 takes precedence, and a ship priced -1 in both currencies opens
    /// nothing. The confirmation's yes button gets param 0 for coins or 1 for bux, and its no
    /// button gets 3. For example, with res_coins 1000 and a coin price of 1200, only the noMoney
    /// popup appears. All popups are parented to this object.
    /// </summary>
    void BuyShip(int id)
    {
        foreach (global_shipsClass now_ship in list_allships)
        {
            if (now_ship.shipTypeID == id)
            {
                if (now_ship.shop_buy_coins != -1)
                {
                    if (res_coins >= now_ship.shop_buy_coins)
                    {
                        areYouSureRender = Instantiate(areYouSure, new Vector3(-5, 0, -8), Quaternion.identity);
                        areYouSureRender.transform.parent = this.transform;
                        Transform[] child = areYouSureRender.GetComponentsInChildren<Transform>();
                        foreach (Transform now_child in child)
                        {
                            if (now_child.gameObject.name == "text")
                            {
                                tk2dTextMesh tmpTTMesh = now_child.GetComponent<tk2dTextMesh>();
                                tmpTTMesh.text = "buy new ship?";
                            }

                            if (now_child.gameObject.name == "yes_button")
                            {
                                tk2dButtonParam tmpBtnParam = now_child.GetComponent<tk2dButtonParam>();
                                tmpBtnParam.targetObject = this.gameObject;
                                tmpBtnParam.param = 0;
                            }


                            if (now_child.gameObject.name == "no_button")
                            {
                                tk2dButtonParam tmpBtnParam = now_child.GetComponent<tk2dButtonParam>();
                                tmpBtnParam.targetObject = this.gameObject;
                                tmpBtnParam.param = 3;
                            }
                        }

                        // Stored only when the confirmation opens, so YesButton acts on the ship
                        // the player agreed to.
                        tmp_ship_id = now_ship.shipTypeID;
                        tmp_buy_value = now_ship.shop_buy_coins;
                    }
                    else
                    {
                        noMoneyRender = Instantiate(noMoney, new Vector3(-5, 0, -8), Quaternion.identity);
                        noMoneyRender.transform.parent = this.transform;
                    }
                }
                else if (now_ship.shop_buy_premium != -1)
                {
                    if (res_bux >= now_ship.shop_buy_premium)
                    {
                        areYouSureRender = Instantiate(areYouSure, new Vector3(-5, 0, -8), Quaternion.identity);
                        areYouSureRender.transform.parent = this.transform;
                        Transform[] child = areYouSureRender.GetComponentsInChildren<Transform>();
                        foreach (Transform now_child in child)
                        {
                            if (now_child.gameObject.name == "text")
                            {
                                tk2dTextMesh tmpTTMesh = now_child.GetComponent<tk2dTextMesh>();
                                tmpTTMesh.text = "buy premium ship?";
                            }

                            if (now_child.gameObject.name == "yes_button")
                            {
                                tk2dButtonParam tmpBtnParam = now_child.GetComponent<tk2dButtonParam>();
                                tmpBtnParam.targetObject = this.gameObject;
                                tmpBtnParam.param = 1;
                            }


                            if (now_child.gameObject.name == "no_button")
                            {
                                tk2dButtonParam tmpBtnParam = now_child.GetComponent<tk2dButtonParam>();
                                tmpBtnParam.targetObject = this.gameObject;
                                tmpBtnParam.param = 3;
                            }
                        }

                        tmp_ship_id = now_ship.shipTypeID;
                        tmp_buy_value = now_ship.shop_buy_premium;
                    }
                    else
                    {
                        noBuxRender = Instantiate(noBux, new Vector3(-5, 0, -8), Quaternion.identity);
                        noBuxRender.transform.parent = this.transform;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A param of 0 deducts coins and 1 deducts bux. Both record the ID in newShips, pass it to
    /// Save, and set moveShip so ChangeSprite reruns the fade for the same ship, whose midpoint
    /// calls YouHaveThis with the new count. The ID is added to boughtShips and the popup is closed
    /// whatever the param.
    /// </summary>
    void YesButton(int tmp)
    {
        if(tmp == 0)
        {
            res_coins -= tmp_buy_value;
            newShips += tmp_ship_id.ToString() + "*";
            save_load.Save();

            moveShip = true;
            ChangeSprite(tmp_ship_id);

        }
        if (tmp == 1)
        {
            Debug.Log("bux only");
            res_bux -= tmp_buy_value;
            newShips += tmp_ship_id.ToString() + "*";
            save_load.Save();
            moveShip = true;
            ChangeSprite(tmp_ship_id); 
        }

        boughtShips.Add(tmp_ship_id);

        Destroy(areYouSureRender);
        // Hidden until the fade's midpoint in Update shows it again.
        buyButton.SetActive(false);
    }

    void NoButton(int tmp)
    {
        // The parameter is ignored. Only the confirmation popup is destroyed.
        Destroy(areYouSureRender);
    }

    void GoHome()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Shows how many copies of a ship the player has. This is saved copies in list_ships plus
    /// purchases this session: for example, two saved entries with ID 3 and one in boughtShips show
    /// "3".
    /// </summary>
    void YouHaveThis(int id)
    {
        int have_count = 0;
        foreach(global_shipsClass now_ship in list_ships)
        {
            if(now_ship.shipTypeID == id)
            {
                have_count++;
            }
        }
        foreach(int now_ship in boughtShips)
        {
            if (now_ship == id)
            {
                have_count++;
            }
        }

        tk2dTextMesh tmpTTMesh = youHaveRender.GetComponent<tk2dTextMesh>();
        tmpTTMesh.text = have_count.ToString();
    }

}
