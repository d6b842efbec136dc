/// <summary>
/// A slot of a training center where one player trains on a timer. Empty slots hold player and
/// timer -1.
/// </summary>
public class GymSlot {
    // Saved as int (gymslot<N>states<module>): closed 0, opened 1, occupied 2. An occupied slot is
    // inUse and busy alike.
    public enum slotStates { closed, opened, inUse, busy = inUse }

    public int id;
    public int playerID = -1;
    public int timerID = -1;
    public int increaseValue;
    public slotStates state;
    public Resource upgradeCost;

    public GymSlot(int id) {
        this.id = id;
    }

    public slotStates GetState() {
        return state;
    }

    public void SetState(slotStates state) {
        this.state = state;
    }
}
