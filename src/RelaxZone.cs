/*
 * Holds a relax zone module: its ID, a cost fixed at 20, a slot count fixed at 1, and the
 * relaxSlots list. Slots are claimed first-opened-first and later found again by slot ID or timer
 * ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class RelaxZone : MonoBehaviour
{
	public enum relaxTypes{fast, medium, longest};
	private int moduleID;
	private int cost;
	private int slots;
	public List<RelaxSlot> relaxSlots = new List<RelaxSlot>();

	public RelaxZone (int id)
	{
		moduleID = id;
		cost = 20;
		slots = 1;
	}

	public int GetModuleID()
	{
		return moduleID;
	}

	public int GetCost()
	{
		return cost;
	}

	/// <summary>
	/// Returns the stored count, which is independent of how many entries relaxSlots holds.
	/// </summary>
	public int GetSlotsCount()
	{
		return slots;
	}

	public bool IsFreeSlostExist()
	{
		foreach(RelaxSlot slot in relaxSlots)
		{
			if(slot.GetState() == RelaxSlot.slotStates.opened)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Claims the first opened slot and stores player, timer and increase value in it. If no slot
	/// is opened, nothing changes.
	/// </summary>
	public void UseSlot(int playerID, int timerID, int increaseValue)
	{
		Debug.Log("Using SLOT");
		foreach(RelaxSlot slot in relaxSlots)
		{
			if(slot.GetState() == RelaxSlot.slotStates.opened)
			{
				slot.state 			= RelaxSlot.slotStates.inUse;
				slot.playerID 		= playerID;
				slot.timerID 		= timerID;
				slot.increaseValue	= increaseValue;
				break;
			}
			Debug.LogError("Slot in already used" + slot.id);
		}
	}
	
	public RelaxSlot GetSlotByID(int id)
	{
		foreach(RelaxSlot slot in relaxSlots)
		{
			if(slot.id == id)
			{
				return slot;
			}
		}
		Debug.LogError("No Slot with id "+id);
		return null;
	}
	
	/// <summary>
	/// Returns the first slot with this timer, or null after logging.
	/// </summary>
	public RelaxSlot GetSlotByTimer(int timerID)
	{
		foreach(RelaxSlot slot in relaxSlots)
		{
			if(slot.timerID == timerID)
			{
				return slot;
			}
		}
		Debug.LogError("No Slot with timer "+timerID);
		return null;
	}
}
