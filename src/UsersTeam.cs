/*
 * Wraps the user's single Team. CreateTeam must run first, because every other method calls into
 * myTeam, which is null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class UsersTeam : MonoBehaviour {
    private Team myTeam;

    public void CreateTeam(string name) {
        myTeam = new Team(name);
    }

    public void SetPosition(Player.fieldPositions tmpPos, int id) {
        myTeam.SetPosition(tmpPos, id);
    }

    public Team.formationTypes GetTeamFormation() {
        return myTeam.GetFormation();
    }

    public Team GetTeam() {
        return myTeam;
    }

    /// <summary>
    /// Finds UserPlayers through the parent object's hierarchy and adds up GetPower over the team's
    /// player ids. If an id has no player, GetPlayerByID returns null and the sum throws.
    /// </summary>
    private int GetTeamRating() {
        int tmpRating = 0;
        UserPlayers tmpPlayers = transform.parent.GetComponentInChildren<UserPlayers>();
        foreach (int tmpID in myTeam.GetPlayersIDs()) {
            tmpRating += tmpPlayers.GetPlayerByID(tmpID).GetPower();
        }
        return tmpRating;
    }

    /// <summary>
    /// Returns the stored rating, which changes only when UpdateRaiting recomputes it from the
    /// players.
    /// </summary>
    public int GetRating() {
        return myTeam.GetRating();
    }

    public void UpdateRaiting() {
        myTeam.SetRaiting(this.GetTeamRating());
    }


    /// <summary>
    /// Builds a new list, so changes to it do not touch the team's own id collection.
    /// </summary>
    public List<int> GetBusyPlayers() {
        List<int> allIDS = new List<int>();

        foreach (int tmpID in myTeam.GetPlayersIDs()) {
            allIDS.Add(tmpID);
        }

        return allIDS;
    }

    /// <summary>
    /// Returns the id of the first team player at that field position, or -1.
    /// </summary>
    public int GetPlayerIDByPos(Player.fieldPositions tmpPos) {
        List<int> allIDS = new List<int>();
        Debug.Log("myTeam!"+myTeam.GetPlayers().Count);
        foreach (Player tmpPlayer in myTeam.GetPlayers()) {
            Debug.Log("Selecting "+tmpPlayer.GetFieldPosition()+tmpPlayer.GetPlayerID());
            if (tmpPlayer.GetFieldPosition() == tmpPos) {
                return tmpPlayer.GetPlayerID();
            }
        }
        Debug.Log("Error!");
        return -1;
    }

    public void RemovePlayerFromTeam(int playerID, Player.positionTypes position) {
        myTeam.RemovePlayer(playerID,position);
    }
}
