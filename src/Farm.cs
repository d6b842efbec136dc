/*
 * Keeps one farm module's state: its ID, a status, the full recipe list (allReciles) and a queue
 * of crafting entries (inCraftRecipes). Entries are appended by SetRecipeByID, with timer -1, or
 * by StartCraftingRecipe, with a real timer. GetActiveTimerID and CollectResource read only the
 * first entry of that queue. CollectResource maps that entry's recipe ID back to a slot in
 * allReciles to get the output resource.
 */
using UnityEngine;
using System.Collections.Generic;

public class Farm : MonoBehaviour
{
	public enum farmStatuses{inWork, empty, ready};

	[SerializeField] private int moduleID;
	public List<FarmSlot> allReciles = new List<FarmSlot>();
	public List<FarmSlotInfo> inCraftRecipes = new List<FarmSlotInfo>();
	private Resource reservedResource;
	[SerializeField] private farmStatuses farmStatus;

	public Farm()
	{
		Debug.Log("Strange farm startup");
		moduleID = 21;
	}
	public Farm (int moduleID, List<FarmSlot> recipes)
	{
		Debug.Log("Normal startup "+moduleID);
		this.moduleID = moduleID;
		allReciles = recipes;
		SetStatus(farmStatuses.empty);
	}

	public Farm (Farm copyObj) 
	{
		farmStatus = copyObj.farmStatus;
		moduleID = copyObj.moduleID;
	}
	
	public void CopyData (Farm copyObj) 
	{
		farmStatus = copyObj.farmStatus;
		moduleID = copyObj.moduleID;
	}

	public Farm.farmStatuses GetFarmStatus()
	{
		return farmStatus;
	}
	
	public int GetModuleID()
	{
		return moduleID;
	}
		
	/// <summary>
	/// Returns the first slot whose slot ID matches, or logs an error and returns null when none
	/// does.
	/// </summary>
	public FarmSlot GetRecipeByID(int recipeID)
	{
		foreach( FarmSlot slot in allReciles )
		{
			if(slot.GetSlotID() == recipeID)
			{
				return slot;
			}
		}
		Debug.LogError("No slot with id "+recipeID);
		return null;
	}
	
	public void SetRecipeByID(int recipeID)
	{
		FarmSlotInfo slotInfo = new FarmSlotInfo(recipeID,-1);
		inCraftRecipes.Add(slotInfo);
	}

	public void StartCraftingRecipe(FarmSlot slot, int timerID)
	{
		FarmSlotInfo slotInfo = new FarmSlotInfo(slot.GetSlotID(), timerID);
		inCraftRecipes.Add(slotInfo);
	}


	public void SetStatus(farmStatuses status)
	{
		farmStatus = status;
	}

	/// <summary>
	/// ID is read from the first entry before the optional Clear, so destroying still yields a
	/// resource; e.g. queue [{recipe 3, timer 7}] with isDestroy true empties the queue and returns
	/// slot 3's output. An empty queue or an unmatched ID returns null.
	/// </summary>
	public Resource CollectResource(bool isDestroy)
	{
		int ID = -1;
		foreach( FarmSlotInfo info in inCraftRecipes )
		{
			ID = info.GetRecipeID();
			break;
		}

		if (isDestroy) {
			inCraftRecipes.Clear();
		}

		if (ID != -1) {
		    foreach( FarmSlot slot in allReciles )
		    {
		    	if( slot.GetSlotID() == ID )
		    	{
		    		return slot.GetOutResource();
		    	}
		    }
		}
		else {
			Debug.LogError("selectedRecipe is not exist");
		}
		Debug.LogError("Something wrong");
		return null;
	}
	
	public int GetActiveTimerID()
	{
		// Returns 0, not -1, when nothing is crafting, so 0 cannot be told apart from a real timer
		// ID here.
		if( inCraftRecipes.Count > 0 )
		{
			return inCraftRecipes[0].timerID;
		}
		else
		{
			Debug.LogError("Nothing");
			return 0;
		}
	}
	
	public FarmSlotInfo GetFarmSlotInfo(int slotID)
	{
		Debug.Log("incraft "+inCraftRecipes.Count);
		// slotID is used as a list index, not matched against IDs; an index outside 0..Count-1
		// throws ArgumentOutOfRangeException.
		return inCraftRecipes[slotID];
	}
	
	public int GetSlotsCount()
	{
		return inCraftRecipes.Count;
	}
}
