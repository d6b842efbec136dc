using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the cells of the building ground.
/// </summary>
public class UserCells : MonoBehaviour {
    private List<Cell> userCells = new List<Cell>();

    public void AddCell(Cell cell) {
        userCells.Add(cell);
    }

    public List<Cell> GetUserCells() {
        return userCells;
    }
}
