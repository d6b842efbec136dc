/*
 * Saves a gold-counter task to fresh PlayerPrefs, loads it back by id, and checks its type,
 * description, private counters and reward event.
 */
using System.Reflection;
using Xunit;

public class TaskSaveTests
{
	private static uint Field(BaseTask task, string name)
	{
		// Reads BaseTask's private uint fields by reflection; a misspelt name makes GetField
		// return null, so the test throws.
		return (uint)typeof(BaseTask).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);
	}

	[Fact]
	public void SavedGoldTaskLoadsAsSimpleTaskWithItsValues()
	{
		TestGame.FreshPrefs();
		new SimpleTask(7, CounterType.GOLD, 100, 40, "Collect gold", true).saveTask();

		BaseTask loaded = BaseTask.loadTask(7);

		Assert.IsType<SimpleTask>(loaded);
		Assert.Equal("Collect gold", loaded.getDescription());
		Assert.Equal(100u, Field(loaded, "completeValue"));
		Assert.Equal(40u, Field(loaded, "currentValue"));
		uint rewarded = 0;
		loaded.onTaskRewardCollected += id => rewarded = id;
		loaded.onRemove(); // fires only for a task loaded as completed
		Assert.Equal(7u, rewarded);
	}
}
