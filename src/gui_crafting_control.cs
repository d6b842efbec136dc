/*
 * Opens and closes the crafting window through the gui_manager on the same object. Opening raises
 * its priority and locks camera panning, and closing reverses both and destroys the window
 * instance. The window's close button is wired back to CloseCrafting. Starting a recipe passes it
 * to crafting_control and then closes the window.
 */
using UnityEngine;

public class gui_crafting_control : MonoBehaviour {



    [SerializeField]
    private GameObject dataObj = null;
    [SerializeField]
    private GameObject craftingWindow = null;


    private GameObject craftingRender;

    public void OpenCrafting() {
        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.IncreasePriority();
        guiControl.BlockCamera(true);        

        // The window spawns 4 units left of the camera, so a camera at (10, 2, -10) gives (6, 2,
        // -10).
        Vector3 from = guiControl.GetCameraPos() + new Vector3(-4.0f, 0.0f, 0.0f);
        craftingRender = Instantiate(craftingWindow, from, Quaternion.identity);
        craftingRender.transform.parent = gameObject.transform;
        Transform[] allChildren = craftingRender.GetComponentsInChildren<Transform>();

        foreach (var child in allChildren)
        {
            if (child.gameObject.name == "close")
            {
                tk2dButtonParam closeButton = child.GetComponent<tk2dButtonParam>();
                // Points the prefab's close button at this component with the message
                // CloseCrafting, so a click lands in CloseCrafting below.
                closeButton.targetObject = gameObject;
                closeButton.messageName = "CloseCrafting";
            }

        }
        craftingRender.GetComponent<gui_crafting_scroll_control>().ShowOrders(dataObj,recipeClass.craftingTypes.base_workshop, gameObject);
    }


    public void CloseCrafting()
    {
        gui_manager guiControl = GetComponent<gui_manager>();        
        guiControl.DecreasePriority();
        guiControl.BlockCamera(false);
        Destroy(craftingRender);
    }

    public void StartCrafting(int recipeID) {
        Debug.Log("Let's start crafting!!!" + recipeID);
        // crafting_control is looked up among the parent's children. CloseCrafting then restores
        // the priority and camera lock.
        transform.parent.GetComponentInChildren<crafting_control>().StartCrafting(recipeID);
        CloseCrafting();
    }
}
