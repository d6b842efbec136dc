using System;

/// <summary>
/// A running club timer: it ends at endTime; the param is the module ID (farm, relax zone,
/// training centre) or the action type.
/// </summary>
public class Timer {

    // Saved as int ("<id>type"), so the order is the save format.
    public enum timerTypes { actionTimer, coinsCollector, farmTimer, friendlyMatches, relaxZone, storyMatches, trainCenter }

    public int id;
    public DateTime startTime;
    public DateTime endTime;
    private timerTypes timerType;
    private int param;

    public Timer(int id, DateTime startTime, DateTime endTime, timerTypes type, int param) {
        this.id = id;
        this.startTime = startTime;
        this.endTime = endTime;
        this.timerType = type;
        this.param = param;
    }

    public int GetTimerID() {
        return id;
    }

    public timerTypes GetTimerType() {
        return timerType;
    }

    public int GetParam() {
        return param;
    }

    /// <summary>
    /// Whole seconds left until endTime (local time, as UserTimers counts), 0 once it has passed.
    /// </summary>
    public int GetSeconds() {
        return Math.Max(0, (int)(endTime - DateTime.Now).TotalSeconds);
    }
}
