/*
 * Runs both ends of crafting. StartCrafting checks that user_storage holds every input of the
 * recipe, removes them through storage_control_final under the parent, and starts a crafting timer
 * via control_time, handing it the recipe id. FinishCrafting adds the recipe's output count to the
 * storage chosen by the output element's storage type.
 */
using UnityEngine;

public class crafting_control : MonoBehaviour
{
    [SerializeField]
    private GameObject dataObj;

    public void StartCrafting(int recipeID)
    {
        Debug.Log("Starting crafting " + recipeID);

        user_storage tmp_storage = dataObj.GetComponent<user_storage>();
        recipeClass tmp_recipe = dataObj.GetComponent<user_recipes>().GetRecipeByID(recipeID);
        bool resource_manage;

        resource_manage = true;
        // Every input is checked before any is removed, so a recipe missing one input consumes
        // nothing.
        foreach (elementSlot _slot in tmp_recipe.GetInComponents())
        {
            if (!tmp_storage.CheckForElement(_slot.type, _slot.count))
            {
                resource_manage = false;
                break;
            }
        }

        if (resource_manage)
        {
            storage_control_final tmp_storageControl = transform.parent.GetComponentInChildren<storage_control_final>();
            
            foreach (elementSlot _slot in tmp_recipe.GetInComponents())
            {
                // Removal goes through storage_control_final, while the check above reads
                // user_storage on dataObj directly.
                tmp_storageControl.RemoveCargo(_slot.type, _slot.count);
            }
            
            control_time tmp_timerObj = transform.parent.GetComponentInChildren<control_time>();
        
            // Every recipe gets the same duration argument, 5, together with its id.
            tmp_timerObj.CreateGlobalTimer(user_timers.timersTypes.craftingTimer, 5, recipeID);

        }
        else
        {
            Debug.Log("No elements on storage");
        }
    }

    public void FinishCrafting(int recipeID)
    {
        Debug.Log("Finishing crafting " + recipeID);
        
        user_recipes tmp_recipeList = dataObj.GetComponent<user_recipes>();
        user_storage tmp_userStorage = dataObj.GetComponent<user_storage>();
        user_resources tmp_userResources = dataObj.GetComponent<user_resources>();
        
        recipeClass tmp_recipe = tmp_recipeList.GetRecipeByID(recipeID);
        
        elementClass.elementTypes tmp_newElement = tmp_recipe.GetOutType();
        
        elementClass tmp_recipeType = tmp_userResources.GetElementByType(tmp_recipe.GetOutType());
        
        // The output element is looked up by type, and its storage type picks which storage
        // receives GetOutCount() units.
        storageClass tmp_targetStorage = tmp_userStorage.GetStorageByType(tmp_userResources.GetElementByType(tmp_recipe.GetOutType()).GetStorageType());
        
        tmp_targetStorage.AddCargoWithCount(tmp_recipeType.type, tmp_recipe.GetOutCount());
    }
}
