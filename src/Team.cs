using System.Collections.Generic;

/// <summary>
/// The user's line-up: the players on the field (match scene) and the player ID of each field
/// slot, -1 for an empty one. Adding a player also fills the slot of its field position.
/// </summary>
public class Team {

    // Both names stand for the 4-4-2 formation.
    public enum formationTypes { f_4_4_2, _442 = f_4_4_2 }

    private formationTypes formation = formationTypes.f_4_4_2;
    private int rating;
    private List<Player> players = new List<Player>();
    // Indexed by Player.fieldPositions: atk0-1, mid0-3, def0-3, gk0.
    private int[] slots = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

    public Team(string name) {
    }

    public void AddPlayerToTeam(Player player) {
        players.Add(player);
        SetPosition(player.GetFieldPosition(), player.GetPlayerID());
    }

    public List<Player> GetPlayers() {
        return players;
    }

    public void SetPosition(Player.fieldPositions pos, int playerID) {
        slots[(int)pos] = playerID;
    }

    /// <summary>
    /// The player ID in the slot of that field position.
    /// </summary>
    public int GetSlot(Player.fieldPositions pos) {
        return slots[(int)pos];
    }

    public int GetGk() {
        return GetSlot(Player.fieldPositions.gk0);
    }

    public int GetDefLine(int i) {
        return GetLineSlot(Player.fieldPositions.def0, i);
    }

    public int GetMidLine(int i) {
        return GetLineSlot(Player.fieldPositions.mid0, i);
    }

    public int GetAtkLine(int i) {
        return GetLineSlot(Player.fieldPositions.atk0, i);
    }

    private int GetLineSlot(Player.fieldPositions first, int i) {
        return GetSlot(first + i);
    }

    /// <summary>
    /// IDs of the filled slots.
    /// </summary>
    public List<int> GetPlayersIDs() {
        List<int> ids = new List<int>();
        foreach (int id in slots) {
            if (id != -1) {
                ids.Add(id);
            }
        }
        return ids;
    }

    /// <summary>
    /// Empties the slots of that position's line that hold the player (every line for universal
    /// or all) and drops the player from the field list.
    /// </summary>
    public void RemovePlayer(int playerID, Player.positionTypes pos) {
        for (int i = 0; i < slots.Length; i++) {
            if (slots[i] == playerID && IsOnLine((Player.fieldPositions)i, pos)) {
                slots[i] = -1;
            }
        }
        players.RemoveAll(p => p.GetPlayerID() == playerID && IsOnLine(p.GetFieldPosition(), pos));
    }

    private bool IsOnLine(Player.fieldPositions slot, Player.positionTypes pos) {
        switch (pos) {
            case Player.positionTypes.goalkeeper:
                return slot == Player.fieldPositions.gk0;
            case Player.positionTypes.defender:
                return slot >= Player.fieldPositions.def0 && slot <= Player.fieldPositions.def3;
            case Player.positionTypes.midfielder:
                return slot >= Player.fieldPositions.mid0 && slot <= Player.fieldPositions.mid3;
            case Player.positionTypes.forward:
                return slot <= Player.fieldPositions.atk1;
            default:
                return true;
        }
    }

    public formationTypes GetFormation() {
        return formation;
    }

    public int GetRating() {
        return rating;
    }

    public void SetRaiting(int rating) {
        this.rating = rating;
    }
}
