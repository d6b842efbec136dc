/// <summary>
/// The match reward kind MatchControl.FinishMatch writes to "matchReward": the same 0/1/2 as
/// Match.matchStates.
/// </summary>
public class MatchResult {
    public enum resultTypes { lose = (int)Match.matchStates.failed, draw = (int)Match.matchStates.draw, win = (int)Match.matchStates.winned }
}
