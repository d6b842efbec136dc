/// <summary>
/// An amount of one resource type. AddValue changes the instance itself.
/// </summary>
public class Resource {

    public enum resourcesTypes { gold, premium, crates, cups, popularity, matchEnergy, teamRating, cards }

    private resourcesTypes type;
    private int value;

    public Resource(resourcesTypes type, int value) {
        this.type = type;
        this.value = value;
    }

    public resourcesTypes GetResourceType() {
        return type;
    }

    public int GetValue() {
        return value;
    }

    public void AddValue(int value) {
        this.value += value;
    }
}
