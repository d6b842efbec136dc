/*
 * Drives farm modules through their crafting cycle. StartCrafting spends a recipe's input resource
 * and starts a farm timer, SetFarmReady marks the farm ready, CollectCrates pays out the product,
 * and SpeedupFarm asks SpeedupControl to skip the active timer. Each step keeps three things in
 * line: the farm's status in the data object, the door and loader animation on its render, and the
 * farm's popup type. A farm crafts one recipe at a time.
 */
using UnityEngine;

public class FarmControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public GameObject GetDataObj(){
		return dataObj;
	}

	public void StartCrafting(int recipeID, int moduleID){
		
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		Farm sFarm = userModules.GetFarmByID(moduleID);
		
		FarmSlot fSlot = sFarm.GetRecipeByID(recipeID);
		
		ResourcesControl resConntrol = transform.parent.GetComponentInChildren<ResourcesControl>();
		
		// Only one recipe may be crafting. The input cost is then passed to TryAddResources as a
		// negative add, and if that returns false, no timer, status, animation or popup change
		// happens.
		if(sFarm.inCraftRecipes.Count != 0){
			Debug.LogError("Currently crafting!");
		} else {
			//decrease required resource
			if(resConntrol.TryAddResources(fSlot.GetInResource().GetResourceType(),-fSlot.GetInResource().GetValue())){
				//get Timer control
				
				TimeControl tC = transform.parent.GetComponentInChildren<TimeControl>();
				//create timer for this farm
				int timerID = tC.CreateGlobalTimer(Timer.timerTypes.farmTimer,fSlot.GetCraftingTime(),moduleID);
				//start crafting and attach timer to recipe
				sFarm.StartCraftingRecipe(fSlot,timerID);
				//start status of farm
				sFarm.SetStatus(Farm.farmStatuses.inWork);
				
				BuildingsControl bC = transform.parent.GetComponentInChildren<BuildingsControl>();
				//Тригер анимации
				bC.GetRenderByModuleID(moduleID).GetComponent<FarmViewControl>().StartAnimation();
				
				// While the timer runs, the farm's popup is replaced with the speedup type.
				PopupsControl popCont = transform.parent.GetComponentInChildren<PopupsControl>();
				popCont.RecreatePopup(moduleID,Popup.popupTypes.speedupFarm);
			}
		} 
		
		
		
		
		
	}



	
	/// <summary>
	/// Sets the ready status, then stops the animation only if the farm's render currently exists,
	/// then replaces the popup with farmIsReady.
	/// </summary>
	public void SetFarmReady(int moduleID){


		//TRIGERED BY TIMER
		
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		Farm sFarm = userModules.GetFarmByID(moduleID);
		//change status
		sFarm.SetStatus(Farm.farmStatuses.ready);
		//turn off animation
		BuildingsControl bC = transform.parent.GetComponentInChildren<BuildingsControl>();
		if(bC.IsRenderExist(moduleID)){
			bC.GetRenderByModuleID(moduleID).GetComponent<FarmViewControl>().StopAnimation();
		}

		PopupsControl popCont = transform.parent.GetComponentInChildren<PopupsControl>();
		popCont.RecreatePopup(moduleID,Popup.popupTypes.farmIsReady);
		
	}
	/*	Pick result resource by farm module ID */
	public void CollectCrates(int moduleID){
		
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		Farm sFarm = userModules.GetFarmByID(moduleID);
		
		// The resource returned by CollectResource(true) is added, but the result of the add is
		// not checked, and the popup returns to startFarm in either case.
		Resource collectedCrates = sFarm.CollectResource(true);
		
		ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
		
		resCont.TryAddResources(collectedCrates.GetResourceType(),collectedCrates.GetValue());
		
		//recreate popup
		
		PopupsControl popCont = transform.parent.GetComponentInChildren<PopupsControl>();
		popCont.RecreatePopup(moduleID,Popup.popupTypes.startFarm);
		
	}

	//When pressing skip action
	public void SpeedupFarm(int moduleID){
		
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		Farm sFarm = userModules.GetFarmByID(moduleID);
		// The skip targets the farm's active timer ID; a successful skip is only logged here.
		int tmpID = sFarm.GetActiveTimerID();
		
		SpeedupControl tC = transform.parent.GetComponentInChildren<SpeedupControl>();
		if(tC.TryToSkip(tmpID)){
			Debug.Log("farm was successfully speeded up");
		}
		
	}
	
}
