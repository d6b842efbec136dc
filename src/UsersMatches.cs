/*
 * Sorts matches into story, friendly and result lists by each match's own type, and keeps the
 * story progress: the current step and whether story play is allowed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UsersMatches : MonoBehaviour {

    private int storyStep = 0;
    /// <summary>
    /// SerializeField shows this private flag in the Unity Inspector, so its starting value can be
    /// set there.
    /// </summary>
    [SerializeField]
    private bool canPlayStory = false;
    private int currentPosition = 0;
    public List<Match> allMatches = new List<Match>();
    public List<Match> friendlyMatches = new List<Match>();
    public List<Match> storyMatches = new List<Match>();
    public List<Match> resultMatches = new List<Match>();

    /// <summary>
    /// Match types other than story, friendly and result are dropped with no message, and
    /// allMatches is not filled here.
    /// </summary>
    public void AddMatch(Match tmpMatch) {
        switch (tmpMatch.GetMatchType()) {
            case Match.matchTypes.story:
                storyMatches.Add(tmpMatch);
                break;
            case Match.matchTypes.friendly:
                friendlyMatches.Add(tmpMatch);
                break;
            case Match.matchTypes.result:
                resultMatches.Add(tmpMatch);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only friendly matches are cleared; story and result matches stay.
    /// </summary>
    public void ClearFriendlyMatches() {
        friendlyMatches.Clear();
    }

    public void SetMatchResult(int matchID) {
        Debug.Log("No code for matchResult");
    }

    public Match GetFriendlyMatchByID(int id) {
        foreach (Match tmpMatch in friendlyMatches) {
            if (tmpMatch.GetMatchID() == id) {
                return tmpMatch;
            }
        }

        Debug.LogError("No match " + id);
        return null;
    }
    /// <summary>
    /// Searches friendly matches and then story matches but not result matches, so a result match
    /// id yields null and an error log.
    /// </summary>
    public Match GetMatchByID(int id) {
        foreach (Match tmpMatch in friendlyMatches) {
            if (tmpMatch.GetMatchID() == id) {
                return tmpMatch;
            }
        }
        foreach (Match tmpMatch in storyMatches) {
            if (tmpMatch.GetMatchID() == id) {
                return tmpMatch;
            }
        }

        Debug.LogError("No match " + id);
        return null;
    }

    public void SetStoryStep(int step) {
        storyStep = step;
    }

    public int GetStoryStep() {
        return storyStep;
    }

    public void SetCanPlay(bool status) {
        canPlayStory = status;
    }

    public bool IsCanPlay() {
        return canPlayStory;
    }

    
}
