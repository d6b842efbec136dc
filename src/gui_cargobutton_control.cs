/*
 * Counts down a cargo button's remaining quantity and passes each selection or purchase to the
 * gui_storage_control on targetObj. Both SelectCargo and a successful BuyElementButton call
 * ChangeCounter, which adds to a running total shown in nowCounter. When the remaining count
 * reaches zero, the button's input is switched off and its named child parts are faded.
 */
using UnityEngine;

public class gui_cargobutton_control : MonoBehaviour
{ 
    [SerializeField]
    private GameObject counter = null;
    [SerializeField]
    private GameObject now = null;
    [SerializeField]
    private GameObject nowCounter = null;

    public GameObject targetObj = null;

    /// <summary>
    /// Selections and successful purchases both add to this one total.
    /// </summary>
    private int totalCount = 0;
    private int elementID = 0;

    public void SelectCargo(int tmp_elementID)
    {
        // The remaining amount is stored only in the counter label's text, so that text must be an
        // integer string or int.Parse throws; for example "3" becomes 2 and is written back.
        int count = int.Parse(counter.GetComponent<tk2dTextMesh>().text);
        count--;
        counter.GetComponent<tk2dTextMesh>().text = count.ToString();
        ChangeCounter();        
        targetObj.GetComponent<gui_storage_control>().PreLoadCargo(tmp_elementID);
        // The zero check comes after PreLoadCargo, so the selection that empties the count still
        // reaches storage before the button is disabled. A count already at 0 becomes -1 and skips
        // this branch.
        if (count == 0) {
            DeactivateButton();
        }
    }


    public void BuyElementButton(int tmp_elementID) {
        // The total only advances when BuyElement reports success.
        if (targetObj.GetComponent<gui_storage_control>().BuyElement(tmp_elementID, gameObject)) {
            ChangeCounter();
        }
    }

    public void ChangeCounter()
    {
        // nowCounter is made visible on the first increment. For example, totalCount going from 0
        // to 1 shows the label with "1".
        if (totalCount == 0)
        {
            nowCounter.SetActive(true);
        }
        totalCount++;
        nowCounter.GetComponent<tk2dTextMesh>().text = totalCount.ToString();
    }

    public void DeactivateButton()
    {
        
        gameObject.GetComponent<tk2dButtonParam>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        float graydegree = 0.6f;
        // Children are matched by exact name. Each match is tinted white with 0.6 alpha, and any
        // other child keeps its colour.
        Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
        foreach (var child in allChildren)
        {
            if (child.gameObject.name == "background")
                child.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, graydegree);
            else if (child.gameObject.name == "item")
                child.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, graydegree);
            else if (child.gameObject.name == "count")
                child.gameObject.GetComponent<tk2dTextMesh>().color = new Color(1, 1, 1, graydegree);
            else if (child.gameObject.name == "title")
                child.gameObject.GetComponent<tk2dTextMesh>().color = new Color(1, 1, 1, graydegree);
            else if (child.gameObject.name == "text")
                child.gameObject.GetComponent<tk2dTextMesh>().color = new Color(1, 1, 1, graydegree);

        }
    }
}
