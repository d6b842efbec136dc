/*
 * Presents a card reward one card at a time. ShowSortedAward groups card IDs into counted views,
 * and ShowAward blocks the camera, raises GUI priority, adds a help panel and stacks one card
 * render per distinct ID, each turned 180 degrees around Y. Clicks on the cards go through
 * OpenCard and then NextCard, and when the last card is removed the GUI is restored and UserCards
 * adds its stacked cards.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardGuiDropAward : MonoBehaviour {
	[SerializeField]
	private GameObject casualCard;
	[SerializeField]
	private GameObject uncommonCard;
	[SerializeField]
	private GameObject help;
	private GameObject helpRender;
	[SerializeField]
	private GameObject dataObj;
	GameObject cardsBackRender;
	List<GameObject> cardRenders = new List<GameObject>();
	Vector3 cardPos = new Vector3 (0.5f,1f,3f);
	Vector3 helpPos = new Vector3(-1.5f,0f,3f);

	List<CardView> cardViews = new List<CardView>();
	public void ShowSortedAward(List<int> totalCards){
		cardViews.Clear ();
		// For example, IDs [5, 3, 5] become views (5, count 2) and (3, count 1), kept in
		// first-seen order.
		foreach (int card in totalCards) {
			bool isExist = false;
			for (int i=0; i<cardViews.Count; i++) {
				if (cardViews [i].cardID == card) {
					cardViews [i].count += 1;
					isExist = true;
					break;
				}
			}
			if (!isExist) {
				CardView view = new CardView (card, 1);
				cardViews.Add (view);
			}
		}



		ShowAward (cardViews);
	}
	void ShowAward(List<CardView> totalCards){
		Debug.Log ("Total views " + totalCards.Count);
		UserCards userCards = dataObj.GetComponentInChildren<UserCards> ();
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers> ();


		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		gui.BlockCamera (true);
		gui.IncreasePriority ();

		// Each card is placed 0.2 further right and 0.1 deeper than the one before. The third card
		// sits at camera position + cardPos + (0.4, 0, 0.2).
		float z=0;
		float x = 0;
		float y = 0;
		helpRender = (GameObject)Instantiate (help,gui.GetCameraPos()+helpPos,Quaternion.identity);

		LangInit lInit = helpRender.GetComponent<LangInit> ();
		lInit.SetLangControl (gui.GetLangControl ());
		foreach (CardView tmpCard in totalCards) {
			Card card = userCards.GetCardByID(tmpCard.cardID);
			Player player = userPlayers.GetPlayerByID (card.GetPlayerID ());
			GameObject cardRender = (GameObject)Instantiate (casualCard, gui.GetCameraPos()+ cardPos+new Vector3(x,y,z+0),Quaternion.Euler(0,180,0));
			cardRender.GetComponent<CardControl> ().SetName (player.GetName ());
			cardRender.GetComponent<CardControl> ().SetPosition (player.GetPosition().ToString());
			cardRender.GetComponent<CardControl> ().SetIcon (player.GetIcon ());
			cardRender.GetComponent<CardControl> ().SetCount (tmpCard.count.ToString());
			cardRender.GetComponent<CardControl> ().ActivateCollider ();
			tk2dButtonOneSprite btn = cardRender.GetComponent<tk2dButtonOneSprite>();
			// Every card's button starts wired to OpenCard, and OpenCard always acts on
			// cardRenders[0].
			btn.messageName = "OpenCard";
			btn.targetObject = this.gameObject;
			cardRenders.Add (cardRender);
			z += 0.1f;
			x += 0.2f;
		}
	}

	public void HideCards(){
		Destroy (helpRender);

		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		gui.BlockCamera (false);
		gui.DecreasePriority ();
		Debug.Log ("NO manager Code");
	}

	public void OpenCard(){
		// Clears the 180-degree spawn rotation on the front card and rewires its button so the
		// next click calls NextCard.
		cardRenders [0].transform.rotation = Quaternion.identity;
		tk2dButtonOneSprite btn = cardRenders [0].GetComponent<tk2dButtonOneSprite> ();
		btn.messageName = "NextCard";
		btn.targetObject = this.gameObject;
	}
	public void NextCard(){
		Debug.Log ("Showing cards");
		Destroy (cardRenders[0]);
		cardRenders.RemoveAt (0);

		// The GUI is restored and the stacked cards are handed to UserCards only once the last
		// render has been removed.
		if (cardRenders.Count == 0) {
			HideCards ();
			UserCards userCards = dataObj.GetComponentInChildren<UserCards> ();
			userCards.AddCardsFromStack ();
		}
	}

	public void ShowAwardFromStack(){
		UserCards userCards = dataObj.GetComponentInChildren<UserCards> ();
		ShowSortedAward (userCards.GetCardsFromStack ());
	}
}
