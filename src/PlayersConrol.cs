/*
 * Reads and updates player data in UserPlayers. It adds XP to a player found by ID and computes
 * the team rating from per-position average power.
 */
using UnityEngine;

public class PlayersConrol : MonoBehaviour {

	public enum ratingTypes{
		easy,medium,hard
	}

	[SerializeField]
	private GameObject dataObj;
	
	public void IncreaseCharacteristic(Characteristic increaseValue, int playerID){
		
		Characteristic.characteristicTypes cType= increaseValue.GetCharacteristicType();
		
		switch(cType){
		case Characteristic.characteristicTypes.strength:
			
			UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
			
			Debug.Log("Strength has been changed");
			break;
		default:
			
			break;
		}
		
	}


	/*	Increases player xp value done by Action button	*/
	public void IncreaseXP(int xpValue, int playerID){
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		
		userPlayers.GetPlayerByID(playerID).IncreaseXP(xpValue);
	}


	/// <summary>
	/// The type argument does not affect the result. The rating is the sum of the goalkeeper,
	/// defender, midfielder and forward averages, and a position with no players contributes 0.
	/// </summary>
	public int GetPlayersRating(ratingTypes type){

		int totalPower = 0;
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();

		totalPower+=GetMediumRating(Player.positionTypes.goalkeeper);
		totalPower+=GetMediumRating(Player.positionTypes.defender);
		totalPower+=GetMediumRating(Player.positionTypes.midfielder);
		totalPower+=GetMediumRating(Player.positionTypes.forward);
		//get full power of the players

		return totalPower;
	}

	public int GetMediumRating(Player.positionTypes type){
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		int totalPower = 0;
		int count =0;
		foreach(Player p in userPlayers.GetPlayersByType(type)){
			totalPower+=p.GetPower();
			count++;
		}
		if(count == 0){
			return 0;
		}
		// This is an integer average with a floor of 1. For example, powers 0 and 1 over two
		// players average 0, so totalPower becomes 2 and 2 / 2 returns 1. A negative average is
		// raised to 1 in the same way.
		if((totalPower/count) < 1){
			totalPower = count;
		}

		return totalPower/count;
	}



}
