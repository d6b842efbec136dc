/*
 * Models a counted game task that stores itself in PlayerPrefs and tells listeners, by task ID,
 * when it completes and when its reward is collected. The constructor stores the progress values
 * and then calls the subclass hook subscribeOnCounter, so a derived class attaches to its counter
 * as soon as it is built. saveTask writes each field under a per-task key. loadTask reads them
 * back and picks the concrete class from the stored counter type.
 */
using System;
using UnityEngine;

public abstract class BaseTask
{
	public delegate void TaskCompleteListener(uint taskId);
	/// <summary>
	/// onTaskCompleted fires from makeCompleted. onTaskRewardCollected fires only from onRemove,
	/// and only for a task that was already marked completed.
	/// </summary>
	public event TaskCompleteListener onTaskRewardCollected, onTaskCompleted;
	protected uint taskId;
	protected uint completeValue, currentValue;
	protected CounterType countedValueType;
	private string description;
	private bool isCompleted;

	/// <summary>
	/// string.Format replaces {0} with the task ID, so every task has its own keys.
	/// </summary>
	private static string completeValueKey = "complete_value_{0}";
	private static string classNameKey = "class_name_task_{0}";
	private static string currentValueKey = "current_value_task_{0}";
	private static string counterValueTypeKey = "counter_type_task_{0}";
	private static string descriptionKey = "description_task_{0}";
	private static string isCompletedKey = "completed_{0}";

	public BaseTask(uint id, CounterType type, uint completeValue, uint currentValue, string description, bool isCompleted) 
	{
		this.taskId = id;
		this.description = description;
		this.countedValueType = type;
		this.completeValue = completeValue;
		this.currentValue = currentValue;
		this.isCompleted = isCompleted;
		// This runs from the base constructor, so an override executes before the body of any
		// derived constructor.
		this.subscribeOnCounter();
	}

	protected abstract void subscribeOnCounter();

	public void makeCompleted()
	{
		// Listeners are notified before isCompleted turns true. Calling makeCompleted twice
		// notifies them twice.
		if(onTaskCompleted != null)
			onTaskCompleted(taskId);
		isCompleted = true;
	}

	public void onRemove()
	{
		if(isCompleted && onTaskRewardCollected != null)
		{
			onTaskRewardCollected(taskId);
		}
	}

	public string getDescription()
	{
		return this.description;
	}

	public void saveTask()
	{
		// PlayerPrefs stores only int, so the uint values are cast. In the default unchecked
		// context a value above int.MaxValue is stored as a negative int, and the (uint) casts in
		// loadTask restore the same bits.
		int id = (int)this.taskId;
		PlayerPrefs.SetInt(string.Format(BaseTask.completeValueKey, id), (int)completeValue);
		PlayerPrefs.SetInt(string.Format(BaseTask.currentValueKey, id), (int)currentValue);
		PlayerPrefs.SetInt(string.Format(BaseTask.counterValueTypeKey, id), (int)countedValueType);
		PlayerPrefs.SetString(string.Format(BaseTask.descriptionKey, id), description);
		PlayerPrefs.SetInt(string.Format(BaseTask.isCompletedKey, id), isCompleted ? 1 : 0);
	}

	public static BaseTask loadTask(uint taskId)
	{
		int id = (int)taskId;
		object o = PlayerPrefs.GetInt(string.Format(BaseTask.counterValueTypeKey, id)); 
		if(o == null)
			return null;
		
		CounterType type = (CounterType)Convert.ToInt32(o);
		// GetInt returns 0 for a missing key, so a task that was never saved loads as not
		// completed.
		bool isCompleted = (PlayerPrefs.GetInt(string.Format(BaseTask.isCompletedKey, id)) == 0) ? false : true;
		// Only GOLD maps to a class (SimpleTask). Any other stored type makes loadTask return
		// null.
		switch(type)
		{
		case CounterType.GOLD:
			return new SimpleTask(taskId, CounterType.GOLD, (uint)PlayerPrefs.GetInt(string.Format(BaseTask.completeValueKey, id)), (uint)PlayerPrefs.GetInt(string.Format(BaseTask.currentValueKey, id)), PlayerPrefs.GetString(string.Format(BaseTask.descriptionKey, id)), isCompleted);
		}
		return null;
	}


}
