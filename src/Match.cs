using System.Collections.Generic;

/// <summary>
/// A story, friendly or result match. It starts opened; once scores are in, the status follows the
/// score against the enemy score.
/// </summary>
public class Match {

    // failed/draw/winned are the 0/1/2 MatchControl.FinishMatch writes to "matchresult".
    public enum matchStates { failed = 0, draw = 1, winned = 2, opened = 3 }
    public enum matchTypes { story, friendly, result }

    private int id;
    private int difficultyPts;
    private int enemyTeamID;
    private matchTypes matchType;
    private matchStates status = matchStates.opened;
    private int score;
    private int enemyScore;

    public Match(int id, int difficultyPts, int enemyTeamID, matchTypes type) {
        this.id = id;
        this.difficultyPts = difficultyPts;
        this.enemyTeamID = enemyTeamID;
        this.matchType = type;
    }

    public int GetMatchID() {
        return id;
    }

    public int GetDificultyPts() {
        return difficultyPts;
    }

    public int GetEnemyTeamID() {
        return enemyTeamID;
    }

    public int GetTeamID() {
        return GetEnemyTeamID();
    }

    public matchTypes GetMatchType() {
        return matchType;
    }

    public int GetScore() {
        return score;
    }

    public void SetScore(int score) {
        this.score = score;
    }

    public int GetEnemyScore() {
        return enemyScore;
    }

    public void SetEnemycore(int enemyScore) {
        this.enemyScore = enemyScore;
    }

    public matchStates GetMatchStatus() {
        return status;
    }

    public matchStates GetStatus() {
        return GetMatchStatus();
    }

    public void SetStatus(matchStates status) {
        this.status = status;
    }

    /// <summary>
    /// Sets the status from the score: winned, draw or failed.
    /// </summary>
    public void SetAutoStatus() {
        if (score > enemyScore) {
            status = matchStates.winned;
        } else if (score == enemyScore) {
            status = matchStates.draw;
        } else {
            status = matchStates.failed;
        }
    }

    public void UpdateStatus() {
        SetAutoStatus();
    }

    /// <summary>
    /// Gold for the match's difficulty and the given rating (the user's popularity), one
    /// popularity point and a pack of three cards.
    /// </summary>
    public List<Resource> GetMatchAward(int rating) {
        List<Resource> award = new List<Resource>();
        award.Add(new Resource(Resource.resourcesTypes.gold, 10 * (difficultyPts + rating)));
        award.Add(new Resource(Resource.resourcesTypes.popularity, 1));
        award.Add(new Resource(Resource.resourcesTypes.cards, 3));
        return award;
    }
}
