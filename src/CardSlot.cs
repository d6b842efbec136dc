/// <summary>
/// The user's copies of one card, with the count the card's next upgrade takes from them.
/// </summary>
public class CardSlot {
    private int cardID;
    private int currentCount;
    private int needCount;

    public CardSlot(int cardID, int count, int needCount) {
        this.cardID = cardID;
        this.currentCount = count;
        this.needCount = needCount;
    }

    public int GetID() {
        return cardID;
    }

    public int GetCurrentCount() {
        return currentCount;
    }

    public void AddCount(int count) {
        currentCount += count;
    }

    /// <summary>
    /// After an upgrade: pays the count the upgrade needed and keeps the need of the new level.
    /// </summary>
    public void UpdateCardCounts(int needCount) {
        currentCount -= this.needCount;
        this.needCount = needCount;
    }
}
