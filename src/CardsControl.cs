/*
 * Draws and upgrades cards. CheckActualSituation rebuilds availibleCards from every card whose
 * open level is at most the team rating. AddRandomCards draws count IDs from that list uniformly
 * with repetition, and AddCardsInStack pushes them into the UserCards stack. UpgradeCard levels a
 * card up, updates its slot with the new needed count, then sets and unlocks the linked player.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardsControl : MonoBehaviour {


	[SerializeField]
	private GameObject dataObj;

	List<Card> availibleCards = new List<Card>();
	List<Card> stack = new List<Card>();

	public void CheckActualSituation(){
		availibleCards.Clear ();
		UserCards userCards = dataObj.GetComponentInChildren <UserCards>();
		Users_resources user_res = dataObj.GetComponentInChildren<Users_resources> ();

		UsersTeam usersTeam = dataObj.GetComponentInChildren<UsersTeam> ();
		int rating = usersTeam.GetRating ();



		foreach (Card card in userCards.GetAllCards ()) {
			if (card.GetOpenLevel () <= rating) {
				availibleCards.Add (card);
			}
		}
	}

	public List<int> AddRandomCards(int count){
		
		List<int> tmpCards = new List<int> ();
		CheckActualSituation ();
		Debug.Log (" availibleCards.Count" + availibleCards.Count.ToString ());
		for (int i = 0; i < count; i++) {
			// Random.Range with int bounds excludes the maximum, so with 3 available cards rand is
			// 0, 1 or 2. The same card can be drawn several times.
			int rand = Random.Range (0, availibleCards.Count);
			tmpCards.Add (availibleCards [rand].GetID ());	
		}
		return tmpCards;
	}

	public void UpgradeCard(int cardID){
		UserCards userCards = dataObj.GetComponentInChildren<UserCards> ();
		Card card = userCards.GetCardByID (cardID);

		CardSlot slot =  userCards.GetCardSlotByCardID (cardID);
		card.LevelUp ();

		int count = card.GetNeedCount();
		slot.UpdateCardCounts (count);

		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		Player player = userPlayers.GetPlayerByID (card.GetPlayerID());
		player.SetMaxEnergy (card.GetLevel ());
		player.UnlockPlayer ();
	}

	public void AddCardsInStack(int count){
		UserCards userCards = dataObj.GetComponentInChildren<UserCards> ();
		foreach (int tmp in AddRandomCards(count)) {
			userCards.AddCardsInStack (tmp);
		}
	}

}
