/// <summary>
/// One cell of the building ground.
/// </summary>
public class Cell {
    private int x;
    private int y;
    /// <summary>
    /// Only SetBusy changes this, and only to true, so a busy cell stays busy;
    /// ShopControl.PlaceBuilding sets it on each cell a building covers.
    /// </summary>
    private bool busy;

    public Cell(int id, int x, int y, bool busy) {
        this.x = x;
        this.y = y;
        this.busy = busy;
    }

    public int GetX() {
        return x;
    }

    public int GetY() {
        return y;
    }

    /// <summary>
    /// ShopControl.FindFreeCells looks for a run of cells where this is true.
    /// </summary>
    public bool IsCellFree() {
        return !busy;
    }

    public void SetBusy() {
        busy = true;
    }
}
