/// <summary>
/// Keeps the one listener that hears when any task is completed.
/// </summary>
public class TaskManager
{
	private static TaskManager instance;
	private BaseTask.TaskCompleteListener onTaskComplete;

	public static TaskManager getInstance()
	{
		if (instance == null)
			instance = new TaskManager();
		return instance;
	}

	/// <summary>
	/// Replaces the listener set before.
	/// </summary>
	public void setOnTaskCompleteEvent(BaseTask.TaskCompleteListener listener)
	{
		onTaskComplete = listener;
	}

	public void taskCompleted(uint taskId)
	{
		if (onTaskComplete != null)
			onTaskComplete(taskId);
	}
}
