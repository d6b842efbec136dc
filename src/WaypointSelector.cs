/*
 * Lets a waypoint show or hide its typed action button in the match GUI.
 */
using UnityEngine;

public class WaypointSelector : MonoBehaviour
{
    public bool isPassed = false;
    public enum selectorTypes {pass, kick, trick};
    public selectorTypes selectorType;

    public void CreateButton(Transform targetObj)
    {
        // Each call climbs to the parent MatchControl and searches its GUI object for the button
        // controller again, with no caching.
        ActiveButtonsControl guiTmp = transform.GetComponentInParent<MatchControl>().GetGuiObj().GetComponentInChildren<ActiveButtonsControl> ();
        guiTmp.CreateActiveButton (targetObj, selectorType);
    }

    public void HideButton()
    {
        ActiveButtonsControl guiTmp = transform.GetComponentInParent<MatchControl> ().GetGuiObj ().GetComponentInChildren<ActiveButtonsControl> ();
        guiTmp.HideButton ();
    }
}
