/// <summary>
/// One card shown in a won award, with how many copies of it were won.
/// </summary>
public class CardView {
    public int cardID;
    public int count;

    public CardView(int cardID, int count) {
        this.cardID = cardID;
        this.count = count;
    }
}
