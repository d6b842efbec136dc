/*
 * Tracks a training module: type, level starting at 0, training time 6 and 2 places. allInfo pairs
 * each training player with a timer. StartTraining adds a pair and sets the player's status,
 * RemoveTrainCenterInfo drops it by timer, and the pair count is the occupancy measured against
 * maxPlaces. Separately, allSlots holds gym slots claimed and looked up by timer, and
 * upgradedPlayers lists finished player IDs. XP per session depends on gym level.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainCenter : MonoBehaviour
{
	public enum trainingTypes {gym, field, school};
	private int moduleID;
	private trainingTypes type;
	private int level;
	private int trainingTime;
	private int strengthCoef = 5;
	private int maxPlaces;
	public List<int> upgradedPlayers = new List<int>();
	/// <summary>
	/// One entry per training player; its Count is the number of occupied places.
	/// </summary>
	private List<TrainCenterInfo> allInfo = new List<TrainCenterInfo>();
	public List<GymSlot> allSlots = new List<GymSlot>();
	
	public TrainCenter(int moduleID, trainingTypes type)
	{
		this.moduleID = moduleID;
		this.type = type;
		level = 0;
		trainingTime = 6;
		maxPlaces = 2;
	}
	
	public trainingTypes GetTrainCenterType()
	{
		return type;
	}
	
	public int GetModuleID()
	{
		return moduleID;
	}

	public void StartTraining(Player tmpPlayer, int timerID)
	{
		Debug.Log("Adding training information timer " +timerID);
		// Capacity is not checked here, so callers must consult GetFreeSpace first.
		TrainCenterInfo info = new TrainCenterInfo(tmpPlayer.GetPlayerID(), timerID);
		allInfo.Add(info);
		tmpPlayer.SetStatus(Player.playerStatuses.inTrainingCenter);
	}

	public Resource CheckUpgradeValue(Player tmpPlayer)
	{
		int value = 0;
		if (type == trainingTypes.gym && level == 0)
		{
			value = 0;
		}
		return new Resource(Resource.resourcesTypes.gold, value);
	}
	
	public int GetPlayerIDByTimerID(int timerID)
	{
		foreach(TrainCenterInfo info in allInfo)
		{
			if(info.GetTimerID() == timerID)
			{
				Debug.Log("Upgraded player is "+info.GetPlayerID());
				return info.GetPlayerID();
			}
		}
		Debug.Log("No timer id");
		// Returns -1 when no entry has this timer; lookups return the first match only.
		return -1;
	}
	
	public int GetTimerIDByPlayerID(int playerID)
	{
		foreach(TrainCenterInfo info in allInfo)
		{
			if(info.GetPlayerID() == playerID)
			{
				return info.GetTimerID();
			}
			
		}
		Debug.Log("No player with that ID");
		return -1;
	}
	
	public int GetUpgradedPlayersCount()
	{
		return upgradedPlayers.Count;
	}
	
	/// <summary>
	/// For gym, levels 0 to 3 give level plus 2 XP, e.g. two Upgrade calls give level 2 and 4 XP.
	/// Higher levels give 0. Other types log an error and give 0.
	/// </summary>
	public int GetXpValue() 
	{
		int value = 0;
		if(type == trainingTypes.gym)
		{
			if(level == 0) {
				value = 2;}
			else if(level == 1) {
				value = 3;}
			else if(level == 2) {
				value = 4;}
			else if(level == 3) {
				value = 5;}
			else {
				return 0;}
		}
		else {
			Debug.LogError("No code for that type");
			return 0;
		}
		return value;
	}
	
	/// <summary>
	/// Removes only the first entry with this timer, or logs an error if there is none.
	/// </summary>
	public void RemoveTrainCenterInfo(int timerID)
	{
		int id = -1;
		for(int i = 0; i< allInfo.Count; i++)
		{
			if( allInfo[i].GetTimerID() == timerID )
			{
				id = i;
				break;
			}
		}
		if(id == -1) {
			Debug.LogError("No timer id");
		}
		else {
			allInfo.RemoveAt(id);
		}
	}

	public bool IsPlayerInUpgrade(int playerID)
	{
		foreach(TrainCenterInfo info in allInfo)
		{
			if(info.GetPlayerID() == playerID)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool IsPlayerUpgraded(int playerID)
	{
		foreach(int ID in upgradedPlayers)
		{
			if(ID == playerID)
			{
				return true;
			}
		}
		return false;
	}
	
	public int GetTrainingTime()
	{
		return trainingTime;
	}
	
	public int GetMaxPlaces()
	{
		return maxPlaces;
	}
	
	public int GetNowPlaces()
	{
		int nowCount = 0;
		nowCount += allInfo.Count;
		return nowCount;
	}
	
	/// <summary>
	/// For example, 2 places with 2 entries gives 0. This goes negative if StartTraining ran past
	/// capacity.
	/// </summary>
	public int GetFreeSpace()
	{
		return GetMaxPlaces() - GetNowPlaces();
	}
	
	/// <summary>
	/// Raises only maxPlaces; allSlots is unchanged.
	/// </summary>
	public void AddSlot()
	{
		maxPlaces++;
	}
	
	public void Upgrade()
	{
		Debug.Log("Upgrading Train Center");
		level++;
	}

	public bool IsFreeSlostExist()
	{
		foreach(GymSlot slot in allSlots)
		{
			if(slot.GetState() == GymSlot.slotStates.opened)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Claims the first opened gym slot; when none is opened, nothing changes.
	/// </summary>
	public void UseSlot(int playerID, int timerID, int increaseValue)
	{
		foreach(GymSlot slot in allSlots)
		{
			if(slot.GetState() == GymSlot.slotStates.opened)
			{
				slot.state 			= GymSlot.slotStates.inUse;
				slot.playerID 		= playerID;
				slot.timerID 		= timerID;
				slot.increaseValue	= increaseValue;
				break;
			}
		}
	}
	
	/// <summary>
	/// Same match as GetSlotByTimer, but without logging when absent.
	/// </summary>
	public bool CheckForSlot(int timerID)
	{
		foreach(GymSlot slot in allSlots)
		{
			if(slot.timerID == timerID)
			{
				return true;
			}
		}
		return false;
	}
	
	public GymSlot GetSlotByTimer(int timerID)
	{
		foreach(GymSlot slot in allSlots)
		{
			if(slot.timerID == timerID)
			{
				return slot;
			}
		}
		Debug.LogError("No Slot with timer "+timerID);
		return null;
	}
	
	public GymSlot GetSlotByID(int slotID)
	{
		foreach(GymSlot slot in allSlots)
		{
			if(slot.id == slotID)
			{
				return slot;
			}
		}
		Debug.LogError("No Slot with id "+slotID);
		return null;
	}
}
