/// <summary>
/// A recipe crafting on a farm and the timer it waits on (-1 when none).
/// </summary>
public class FarmSlotInfo {
    private int recipeID;
    public int timerID;

    public FarmSlotInfo(int recipeID, int timerID) {
        this.recipeID = recipeID;
        this.timerID = timerID;
    }

    public int GetRecipeID() {
        return recipeID;
    }

    public int GetTimerID() {
        return timerID;
    }
}
