using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Line-up changes over UsersTeam: the field slots hold player IDs, -1 for the temporary player.
/// </summary>
public class TeamControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	/// <summary>
	/// Puts the player in the slot; the slot's former player and the player's former slot are
	/// emptied. The temporary player (-1) only empties the slot. The team rating is recomputed.
	/// </summary>
	public void ChangePlayer(int playerID, Player.fieldPositions pos){
		UsersTeam usersTeam = dataObj.GetComponentInChildren<UsersTeam>();
		Team team = usersTeam.GetTeam();

		int oldID = team.GetSlot(pos);
		if(oldID != -1){
			team.RemovePlayer(oldID, Player.positionTypes.all);
		}

		if(playerID != -1){
			team.RemovePlayer(playerID, Player.positionTypes.all);
			Player player = dataObj.GetComponentInChildren<UserPlayers>().GetPlayerByID(playerID);
			player.SetFieldPosition(pos);
			team.AddPlayerToTeam(player);
		}

		usersTeam.UpdateRaiting();
	}

	/// <summary>
	/// Unlocked, idle players of that position (universal ones fit every position) who are not in
	/// the line-up, with the temporary player.
	/// </summary>
	public List<Player> GetFreePlayers(Player.positionTypes type){
		List<int> busy = dataObj.GetComponentInChildren<UsersTeam>().GetBusyPlayers();
		List<Player> freePlayers = new List<Player>();

		foreach(Player player in dataObj.GetComponentInChildren<UserPlayers>().GetPlayersByType(type)){
			if(player.IsUnlocked() && player.GetStatus() == Player.playerStatuses.free && !busy.Contains(player.GetPlayerID())){
				freePlayers.Add(player);
			}
		}
		return freePlayers;
	}

	/// <summary>
	/// False when a player of the line-up has no energy left.
	/// </summary>
	public bool IsReadyToMatch(){
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		foreach(int id in dataObj.GetComponentInChildren<UsersTeam>().GetBusyPlayers()){
			if(userPlayers.GetPlayerByID(id).GetEnergy() <= 0){
				return false;
			}
		}
		return true;
	}
}
