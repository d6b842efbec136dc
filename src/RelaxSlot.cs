/// <summary>
/// A slot of a relax zone where one player rests on a timer. Empty slots hold player and timer -1.
/// </summary>
public class RelaxSlot {
    // Saved as int (rzslot<N>states<module>): closed 0, opened 1, occupied 2. An occupied slot is
    // inUse, busy and working alike.
    public enum slotStates { closed, opened, inUse, busy = inUse, working = inUse }

    public int id;
    public int playerID = -1;
    public int timerID = -1;
    public int increaseValue;
    public slotStates state;
    public Resource upgradeCost;

    public RelaxSlot(int id) {
        this.id = id;
    }

    /// <summary>
    /// The closed state under another name; clearing it opens a closed slot.
    /// </summary>
    public bool isClosed {
        get { return state == slotStates.closed; }
        set {
            if (value) {
                state = slotStates.closed;
            } else if (state == slotStates.closed) {
                state = slotStates.opened;
            }
        }
    }

    public slotStates GetState() {
        return state;
    }

    public void SetState(slotStates state) {
        this.state = state;
    }

    public int GetPlayerID() {
        return playerID;
    }

    public int GetTimerID() {
        return timerID;
    }

    public int GetIncreaseValue() {
        return increaseValue;
    }

    /// <summary>
    /// Empties the slot after a rest; it is open for the next player.
    /// </summary>
    public void ClearSlot() {
        state = slotStates.opened;
        playerID = -1;
        timerID = -1;
        increaseValue = 0;
    }
}
