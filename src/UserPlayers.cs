/*
 * Holds the user's roster of Player objects in a private list, with methods to add players, find
 * them by id, hand out the lowest unused id and filter by position.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserPlayers : MonoBehaviour {
    private List<Player> players = new List<Player>();

    public void AddPlayer(int id, string name, string icon, Player.positionTypes positionType) {
        Player player = new Player(id);
        player.SetName(name);
        player.SetIcon(icon);

        player.SetPositionType(positionType);

        players.Add(player);
    }

    public void AddPlayer(Player tmpPlayer) {
        players.Add(tmpPlayer);
    }

    /// <summary>
    /// Id -1 gets a new Player(-1) that is never stored, so each call returns a different object;
    /// other ids return the first match, or null after an error log.
    /// </summary>
    public Player GetPlayerByID(int playerID) {
        if (playerID == -1) {
            Player newPlayer = new Player(-1);
            return newPlayer;
        }
        foreach (Player tmpPlayer in players) {
            if (tmpPlayer.GetPlayerID() == playerID) {
                return tmpPlayer;
            }
        }

        Debug.LogError("No player with id " + playerID);
        return null;
    }

    /// <summary>
    /// Tries 0 up to players.Count and returns the first id no player holds; for example, ids {0,
    /// 2} give 1.
    /// </summary>
    public int GetFreeID() {

        for (int i = 0; i < players.Count + 1; i++) {
            bool flag = false;
            foreach (Player tmpPlayer in players) {
                if (tmpPlayer.GetPlayerID() == i) {
                    flag = true;
                }
            }

            if (!flag) {
                return i;
            }
        }
        Debug.Log("No code for id");
        return 0;
    }

    public List<Player> GetAllPlayers() {
        return players;
    }

    /// <summary>
    /// Players whose position is universal are included for every requested type.
    /// </summary>
    public List<Player> GetPlayersByType(Player.positionTypes type) {
        List<Player> tmpPlayers = new List<Player>();

        foreach (Player tmpPlayer in players) {
            if (tmpPlayer.GetPosition() == type) {
                tmpPlayers.Add(tmpPlayer);
            }
            else if (tmpPlayer.GetPosition() == Player.positionTypes.universal) {
                tmpPlayers.Add(tmpPlayer);
            }
        }
        return tmpPlayers;
    }
}
