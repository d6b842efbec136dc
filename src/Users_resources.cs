/*
 * Holds seven counters for the user, one Resource per resource type, each starting at 0. It maps
 * each type to its counter to read it, add to it or hand out the counter itself. The crates type
 * is kept in the field named equipment. A type outside these seven is logged as an error and gives
 * null, 0 or no change, depending on the method.
 */
using UnityEngine;

public class Users_resources : MonoBehaviour {
    private Resource gold = new Resource(Resource.resourcesTypes.gold, 0);
    private Resource equipment = new Resource(Resource.resourcesTypes.crates, 0);
    private Resource cups = new Resource(Resource.resourcesTypes.cups, 0);
    private Resource popularity = new Resource(Resource.resourcesTypes.popularity, 0);
    private Resource premium = new Resource(Resource.resourcesTypes.premium, 0);
    private Resource teamRaiting = new Resource(Resource.resourcesTypes.teamRating, 0);
    private Resource energy = new Resource(Resource.resourcesTypes.matchEnergy, 0);

    /// <summary>
    /// Returns the stored Resource object itself, so changes made through it alter the user's
    /// balance; the default case returns null.
    /// </summary>
    public Resource GetResource(Resource.resourcesTypes type) {
        switch (type) {
            case Resource.resourcesTypes.gold:
                return gold;
            case Resource.resourcesTypes.crates:
                return equipment;
            case Resource.resourcesTypes.cups:
                return cups;
            case Resource.resourcesTypes.popularity:
                return popularity;
            case Resource.resourcesTypes.premium:
                return premium;
            case Resource.resourcesTypes.teamRating:
                return teamRaiting;
            case Resource.resourcesTypes.matchEnergy:
                return energy;
            default:
                Debug.LogError("No resource " + type);
                return null;
        }
    }

    /// <summary>
    /// Returns GetResource(type).GetValue() for the seven known types, but gives 0 instead of
    /// failing on an unknown type, so a missing type reads the same as an empty balance.
    /// </summary>
    public int GetResourceValue(Resource.resourcesTypes type) {
        switch (type) {
            case Resource.resourcesTypes.gold:
                return gold.GetValue();
            case Resource.resourcesTypes.crates:
                return equipment.GetValue();
            case Resource.resourcesTypes.cups:
                return cups.GetValue();
            case Resource.resourcesTypes.popularity:
                return popularity.GetValue();
            case Resource.resourcesTypes.premium:
                return premium.GetValue();
            case Resource.resourcesTypes.teamRating:
                return teamRaiting.GetValue();
            case Resource.resourcesTypes.matchEnergy:
                return energy.GetValue();
            default:
                Debug.LogError("No resource " + type);
                return 0;
        }
    }

    /// <summary>
    /// Passes value to the matching counter's AddValue, so the same object that GetResource returns
    /// is the one changed.
    /// </summary>
    public void AddResource(Resource.resourcesTypes type, int value) {
        switch (type) {
            case Resource.resourcesTypes.gold:
                gold.AddValue(value);
                break;
            case Resource.resourcesTypes.crates:
                equipment.AddValue(value);
                break;
            case Resource.resourcesTypes.cups:
                cups.AddValue(value);
                break;
            case Resource.resourcesTypes.popularity:
                popularity.AddValue(value);
                break;
            case Resource.resourcesTypes.premium:
                premium.AddValue(value);
                break;
            case Resource.resourcesTypes.teamRating:
                teamRaiting.AddValue(value);
                break;
            case Resource.resourcesTypes.matchEnergy:
                energy.AddValue(value);
                break;
            default:
                Debug.LogError("No resource " + type);
                break;
        }
    }

    public int GetTeamLevel()
    {
        return 0;
    }
}
