/// <summary>
/// A task with no rule of its own: its completion is reported to the TaskManager's listener.
/// </summary>
public class SimpleTask : BaseTask
{
	public SimpleTask(uint taskId, CounterType type, uint completeValue, uint currentValue, string description, bool isCompleted)
		: base(taskId, type, completeValue, currentValue, description, isCompleted)
	{
	}

	protected override void subscribeOnCounter()
	{
		onTaskCompleted += TaskManager.getInstance().taskCompleted;
	}
}
