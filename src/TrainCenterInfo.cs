/// <summary>
/// A player training in a train center and the timer of the training.
/// </summary>
public class TrainCenterInfo {
    private int playerID;
    private int timerID;

    public TrainCenterInfo(int playerID, int timerID) {
        this.playerID = playerID;
        this.timerID = timerID;
    }

    public int GetPlayerID() {
        return playerID;
    }

    public int GetTimerID() {
        return timerID;
    }
}
