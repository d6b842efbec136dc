/// <summary>
/// Holds the kinds of special offer; (int)type is the param of the offer's timer.
/// </summary>
public class ActionOffer {
    public enum actionTypes { starterPack }
}
