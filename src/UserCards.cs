using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every card model, the user's copies of each (one slot per owned card) and the stack of
/// newly won cards that join the copies once they are shown.
/// </summary>
public class UserCards : MonoBehaviour {
    private List<Card> allCards = new List<Card>();
    private List<CardSlot> usersCards = new List<CardSlot>();
    private List<int> stack = new List<int>();

    public void AddCardModel(Card card) {
        allCards.Add(card);
    }

    public List<Card> GetAllCards() {
        return allCards;
    }

    public Card GetCardByID(int cardID) {
        foreach (Card card in allCards) {
            if (card.GetID() == cardID) {
                return card;
            }
        }
        Debug.LogError("No card with id " + cardID);
        return null;
    }

    /// <summary>
    /// Adds copies of a card; the first copies open its slot with the need of the card's level.
    /// </summary>
    public void AddCards(int cardID, int count) {
        if (IsSlotExist(cardID)) {
            GetCardSlotByCardID(cardID).AddCount(count);
        } else {
            usersCards.Add(new CardSlot(cardID, count, GetCardByID(cardID).GetNeedCount()));
        }
    }

    public List<CardSlot> GetUsersCards() {
        return usersCards;
    }

    public CardSlot GetCardSlotByCardID(int cardID) {
        foreach (CardSlot slot in usersCards) {
            if (slot.GetID() == cardID) {
                return slot;
            }
        }
        Debug.LogError("No card slot with id " + cardID);
        return null;
    }

    public bool IsSlotExist(int cardID) {
        foreach (CardSlot slot in usersCards) {
            if (slot.GetID() == cardID) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the user holds enough copies for the card's next level.
    /// </summary>
    public bool IsReadyToUp(int cardID) {
        return IsSlotExist(cardID) && GetCardSlotByCardID(cardID).GetCurrentCount() >= GetCardByID(cardID).GetNeedCount();
    }

    public void AddCardsInStack(int cardID) {
        stack.Add(cardID);
    }

    public List<int> GetCardsFromStack() {
        return stack;
    }

    /// <summary>
    /// Moves every stacked card into the user's copies and empties the stack.
    /// </summary>
    public void AddCardsFromStack() {
        foreach (int cardID in stack) {
            AddCards(cardID, 1);
        }
        stack.Clear();
    }
}
