/*
 * Shows the player's resource values as text on tk2d text meshes. SetResources must be called
 * first with the object that carries user_resources, because each Update method reads its value
 * through that reference and copies it into its own text child when called.
 */
using UnityEngine;

public class gui_res_panel_view : MonoBehaviour {

    [SerializeField] private GameObject gold;
    [SerializeField] private GameObject premium;
    [SerializeField] private GameObject level;
    [SerializeField] private GameObject exp;
    [SerializeField] private GameObject oilTimer;
    [SerializeField] private GameObject oil;

    user_resources uR;

    bool isOilTimer = false;

    public void SetResources( Transform userResObj )
    { 
        uR = userResObj.GetComponent<user_resources>();
    }

    public void UpdateGold()
    {
        tk2dTextMesh goldText = gold.GetComponent<tk2dTextMesh>();
        goldText.text = uR.res_gold_access.ToString();
    }

    public void UpdatePremium()
    {
        tk2dTextMesh premiumText = premium.GetComponent<tk2dTextMesh>();
        premiumText.text = uR.res_premium_access.ToString();
    }

    public void UpdateLevel()
    {
        tk2dTextMesh levelText = level.GetComponent<tk2dTextMesh>();
        levelText.text = uR.GetLevel().ToString();
    }

    public void UpdateExp()
    {
    }


    public void UpdateOil()
    {
        // A zero or negative oil value leaves whatever text was shown before.
        if (uR.res_oil_access>0)
        {
            tk2dTextMesh oilText = oil.GetComponent<tk2dTextMesh>();
            oilText.text = uR.res_oil_access.ToString();
        }
     
    }


}
