/*
 * Changes resource amounts. A positive value adds and a negative value withdraws only if the
 * balance covers it. The resource panel is refreshed after any change that goes through. The
 * method returns false only for a withdrawal the balance cannot cover.
 */
using UnityEngine;

/* ========================================================================== ADD RESOURCES

    This is main system for manipulations with resources.
    There are methods for adding and withdrawing resources.
    Also, it is controlling ool related to resources: check status, calculations.

*/

public class ResourcesControl : MonoBehaviour {

    // ========================================================================================== SCENE OBJECTS

    [SerializeField] private GameObject dataObj;
    [SerializeField] private GameObject saveControl;

    /// <summary>
    /// A value of 0 matches neither branch, falls through to the panel update and returns true.
    /// </summary>
    public bool TryAddResources(Resource.resourcesTypes type, int value) {

        // ADDING VALUES
        if (value > 0) {

            if (type == Resource.resourcesTypes.cards) {

                // Cards are saved in another manager.
                Debug.Log("Code for handling cards");
                // Cards bypass Users_resources. They are stacked in CardsControl and the card
                // collect window is opened, with no save call here.
                CardsControl cardsControl = transform.parent.GetComponentInChildren<CardsControl>();
                cardsControl.AddCardsInStack(value);
                gui_manager guiManager = transform.parent.GetComponentInChildren<gui_manager>();
                guiManager.TryOpenWindow(gui_manager.windowTypes.cardsCollect);


            } else {

                Users_resources resourceData = dataObj.GetComponentInChildren<Users_resources>();
                resourceData.AddResource(type, value);
                // Added resources are written at once through SaveControl.SaveResources.
                saveControl.GetComponent<SaveControl>().SaveResources();

                if(type == Resource.resourcesTypes.cups) {
                     transform.parent.GetComponentInChildren<TutorialsControl>().CheckForTutorial();
                }
            }

            // SUBTRACTIONS
        } else if (value < 0) {

            Users_resources resourceData = dataObj.GetComponentInChildren<Users_resources>();

            // Example: 5 gold and a value of -8 gives 5 >= 8, which is false, so nothing is
            // deducted. A covered withdrawal is not saved here; it reaches PlayerPrefs the next
            // time SaveResources runs.
            if (resourceData.GetResourceValue(type) >= -value) {

                resourceData.AddResource(type, value);


            } else {

                Debug.Log("No resource! " + type);


                // For premium, a shortfall also opens the real shop before false is returned.
                if (type == Resource.resourcesTypes.premium) {
                    RealShopGuiControl realShopControl = transform.parent.GetComponentInChildren<RealShopGuiControl>();
                    realShopControl.OpenRealShop(RealShopGuiControl.shopType.premiumDefault);
                }

                return false;
            }

        }

        transform.parent.GetComponentInChildren<ResourcePanelGUIControl>().UpdateResourcePanel();
        return true;
    }
}
