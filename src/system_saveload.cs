/*
 * Loads saved progress from PlayerPrefs into the scene's "_Control" controller, chosen by the
 * homeScene and shopScene flags. The home scene restores resources, the last harbor and owned
 * ships; the shop scene restores only owned ships. Owned ships sit under "userships" as IDs each
 * followed by '*'. Each ID is copied from list_allships into list_ships.
 */
using UnityEngine;

public class system_saveload : MonoBehaviour {

    public bool homeScene;
    public bool shopScene;

    controlScript cS;
    shop_scene_control s_cS;

    string tmpShips;

    void Start()
    {
        // homeScene is checked first, so if both flags are set the shop branch is skipped.
        if (homeScene)
        {
            cS = GameObject.Find("_Control").GetComponent<controlScript>();
        }
        else if (shopScene)
        {
            s_cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();
        }

        // Start loads automatically only once a "lastlaunch" key exists.
        if (PlayerPrefs.HasKey("lastlaunch"))
        {
            Load();
        }
    }

    public void Load()
    {
        // The home branch reads the saved values into the controller; a key never saved leaves
        // its value as it is.
        if (homeScene)
        {
            cS.res_level = PlayerPrefs.GetInt("res_level", cS.res_level);
            cS.res_exp = PlayerPrefs.GetInt("res_exp", cS.res_exp);
            // Coins go through AddCoins with the difference: saved 500 against a current 200 calls
            // AddCoins(300).
            cS.AddCoins(PlayerPrefs.GetInt("res_coins", cS.CheckCoins()) - cS.CheckCoins());
            cS.res_bux = PlayerPrefs.GetInt("res_bux", cS.res_bux);
            cS.res_oil = PlayerPrefs.GetInt("res_oil", cS.res_oil);
            cS.res_cargo = PlayerPrefs.GetInt("res_cargo", cS.res_cargo);

            cS.lastHarborID = PlayerPrefs.GetInt("info_lastharborid", cS.lastHarborID);

            if (PlayerPrefs.HasKey("userships"))
            {
                tmpShips = PlayerPrefs.GetString("userships");
                // IDs are stored as "id*", so empty pieces are dropped before parsing.
                string[] ships = tmpShips.Split("*".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

                foreach (string now_ship in ships)
                {
                    // int.Parse throws FormatException on a non-numeric piece. IDs with no match
                    // in list_allships are skipped. A repeated ID adds one copy per occurrence,
                    // and YouHaveThis counts those copies.
                    int tmpInt = int.Parse(now_ship);

                    for (int i = 0; i < cS.list_allships.Count; i++)
                    {
                        if (cS.list_allships[i].shipTypeID == tmpInt)
                        {
                            global_shipsClass tmpShip = new global_shipsClass(cS.list_allships[i]);
                            cS.list_ships.Add(tmpShip);
                            break;
                        }
                    }
                }
            }

            // The current berth count is written back rather than read.
            PlayerPrefs.SetInt("berth_count", cS.list_berths.Count);

        }
        else if (shopScene)
        {
            if (PlayerPrefs.HasKey("userships"))
            {
                tmpShips = PlayerPrefs.GetString("userships");
                string[] ships = tmpShips.Split("*".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

                foreach (string now_ship in ships)
                {
                    int tmpInt = int.Parse(now_ship);

                    for (int i = 0; i < s_cS.list_allships.Count; i++)
                    {
                        if (s_cS.list_allships[i].shipTypeID == tmpInt)
                        {
                            global_shipsClass tmpShip = new global_shipsClass(s_cS.list_allships[i]);
                            s_cS.list_ships.Add(tmpShip);
                            break;
                        }
                    }
                }
            }
        }
    }

    public void Save()
    {
        // newShips is emptied after being appended, so a purchase is not added twice.
        tmpShips += s_cS.newShips;

        Debug.LogWarning(tmpShips);

        s_cS.newShips = string.Empty;
    }

}
