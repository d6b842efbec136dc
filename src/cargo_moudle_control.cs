/*
 * Backs one cargo slot in the storage scroll GUI, holding a cargo type, a remaining count and a
 * skip price. It loads cargo into the ship through gui_storage_scroll_control on the target
 * object. When the count reaches zero, it switches to a buy module whose button message becomes
 * BuyElement. SetTargetObj must run before Start, because Start looks up the scroll control on
 * that object.
 */
using UnityEngine;

public class cargo_moudle_control : MonoBehaviour
{
    [SerializeField]
    private int cargoType;
    [SerializeField]
    private int cargoCount;

    [SerializeField]
    private GameObject loadCargoMoudle;
    [SerializeField]
    private GameObject buyCargoMoudle;

    GameObject targetObj;

    int skipPrice = -1;

    gui_storage_scroll_control sCC;

    // Use this for initialization
    void Start()
    {
        Debug.Log("GO " + gameObject.name);
        // sCC is only assigned here, so LoadCargo and BuyElement need Start to have run first.
        sCC = targetObj.GetComponent<gui_storage_scroll_control>(); 
    }

    public void SetCargoType(int tmpType)
    {
        cargoType = tmpType;
    }
    public void SetCargoCount(int tmpCount)
    {
        cargoCount = tmpCount;
    }
    public void SetTargetObj(GameObject tmpObj)
    {
        targetObj = tmpObj;
    }
    public void SetCargoPrice(int tmpCount)
    {
        skipPrice = tmpCount;
    }

    /// <summary>
    /// Does nothing when the ship has no space. Otherwise it loads one unit, decrements the count,
    /// and rewrites every child named "count" while units remain.
    /// </summary>
    private void LoadCargo()
    {
        if (sCC.isShipHasSpace())
            {
                sCC.LoadCargo(cargoType);
                cargoCount--;
                if (cargoCount > 0)
                {
                    Transform[] childs = loadCargoMoudle.GetComponentsInChildren<Transform>();
                    foreach (Transform child in childs)
                    {
                        if (child.gameObject.name == "count")
                        {
                            tk2dTextMesh tmpCount = child.gameObject.GetComponent<tk2dTextMesh>();
                            tmpCount.text = cargoCount.ToString();
                        }
                    }
                }
                // Only reaching exactly zero flips the slot to its buy view and reroutes its
                // button message.
                if (cargoCount == 0)
                {
                    ShowBuyElement();
                    tk2dButtonParam tmpObj = gameObject.GetComponent<tk2dButtonParam>();
                    tmpObj.messageName = "BuyElement";
                }
            }
    }

    private void BuyElement()
    {
        controlScript tmp_controlScript = GameObject.Find("_Control").GetComponent<controlScript>();
        storage_control tmp_storage = GameObject.Find("storage").GetComponent<storage_control>();
        // Requires gems of at least skipPrice and space on the ship. It then charges the gems,
        // puts one unit into the "storage" object and calls LoadCargo, which checks space again
        // before loading.
        if ((tmp_controlScript.CheckJems() >= skipPrice) && (sCC.isShipHasSpace()))
        {
        tmp_controlScript.AddJems(-skipPrice);
        // The int cargoType is cast to storage_control.cargoTypes, so it must match that enum's
        // values.
        tmp_storage.AddCargo((storage_control.cargoTypes)(cargoType), 1);
        LoadCargo();
        }
    }

    /// <summary>
    /// Shows skipPrice in every child named "price"; if SetCargoPrice never ran, the text is -1.
    /// </summary>
    public void ShowBuyElement()
    {
        loadCargoMoudle.SetActive(false);
        buyCargoMoudle.SetActive(true);
        Transform[] childs = buyCargoMoudle.GetComponentsInChildren<Transform>();
        foreach (Transform child in childs)
        {
            if (child.gameObject.name == "price")
            {
                tk2dTextMesh tmpPrice = child.gameObject.GetComponent<tk2dTextMesh>();
                tmpPrice.text = skipPrice.ToString();
            }
        }
    }

}
