/*
 * Keeps the list of opposing teams and the id of the chosen one, with queries that pick teams by
 * id, difficulty or team type, or at random within a difficulty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UsersEnemyTeams : MonoBehaviour {
    private int selectedTeamID;
    public EnemyTeam currentEnemyTeam;
    private List<EnemyTeam> friendlyTeams = new List<EnemyTeam>();
    public List<EnemyTeam> selectedTeams = new List<EnemyTeam>();

    public void AddFriendlyTeam(EnemyTeam tmpTeam) {
        friendlyTeams.Add(tmpTeam);
    }

    public List<EnemyTeam> GetFriendlyTeams() {
        return friendlyTeams;
    }

    /// <summary>
    /// SelectTeam and SetSelectedTeam both just store the id, and neither checks that a team with
    /// it exists.
    /// </summary>
    public void SelectTeam(int ememyTeamID) {
        selectedTeamID = ememyTeamID;
    }

    public int GetSelectedTeamID() {
        return selectedTeamID;
    }

    public EnemyTeam GetTeamByID(int id) {
        foreach (EnemyTeam tmpTeam in friendlyTeams) {
            if (tmpTeam.GetID() == id) {
                return tmpTeam;
            }
        }

        Debug.LogError("No with id " + id);
        return null;
    }

    public void SetSelectedTeam(int id) {
        selectedTeamID = id;
    }

    public List<EnemyTeam> GetTeamByType(EnemyTeam.difficultyTypes type) {
        List<EnemyTeam> queryResult = new List<EnemyTeam>();
        foreach (EnemyTeam tmpTeam in friendlyTeams) {
            if (tmpTeam.GetDifficulty() == type) {
                queryResult.Add(tmpTeam);
            }
        }
        return queryResult;
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the upper bound, so the index falls in
    /// 0 to Count - 1. With no team of that difficulty the list is empty, and indexing it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public EnemyTeam GetRandomTeam(EnemyTeam.difficultyTypes type) {
        List <EnemyTeam> teams = GetTeamByType(type);

        int teamIndex = UnityEngine.Random.Range(0, teams.Count);
        return teams[teamIndex];

    }

    /// <summary>
    /// Returns the id of the first team of that type, or -1 after an error log.
    /// </summary>
    public int GetIDByType(EnemyTeam.teamTypes tmpType) {
        foreach (EnemyTeam tmpTeam in friendlyTeams) {
            if (tmpTeam.GetTeamType() == tmpType) {
                return tmpTeam.GetID();
            }
        }

        Debug.LogError("No team");
        return -1;
    }
}
