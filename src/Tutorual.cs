/// <summary>
/// One tutorial and whether the user has passed it. Saved by name ("tutor_" + type).
/// </summary>
public class Tutorual {

    public enum tutorialTypes { hello, farmOpening, relaxOpening, selectorOpening, myTeam, traincenterOpening, friendlyMatches, storyMatches }

    private tutorialTypes tutorialType;
    private int requirement;
    private bool passed;

    /// <param name="requirement">0 for passed tutorials and hello, 9999 for the others.</param>
    public Tutorual(int id, tutorialTypes type, int requirement, bool passed) {
        this.tutorialType = type;
        this.requirement = requirement;
        this.passed = passed;
    }

    public tutorialTypes GetTutorialType() {
        return tutorialType;
    }

    public bool IsPassed() {
        return passed;
    }

    public void SetPassed() {
        passed = true;
    }

    public int GetRequirement() {
        return requirement;
    }
}
