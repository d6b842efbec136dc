/*
 * Turns a path node into a typed waypoint. Each Creating method sets the object's name, which
 * EditorPathScript and MoveOnPathScript dispatch on. It also sets the tag, where active and
 * Untagged select the two behaviours, and adds the matching component. Clear resets the node to a
 * plain path_object.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{    
    public void Clear()
    {
        gameObject.name = "path_object";
        gameObject.tag = "Untagged";
        // Every component other than this script and the Transform is destroyed; Creating methods
        // only add, so a node retyped without Clear keeps its previous components.
        Component[] comps = GetComponents<Component>();
        foreach (Component comp in comps)
        {
            if (comp.GetType() != typeof(Waypoint) && comp.GetType() != typeof(Transform))
            {
                DestroyImmediate(comp);
            }

        }
    }

    public void CreatingPass()
    {
        gameObject.name = "pass";
        // The active tag must exist in the project's tag list for this assignment to succeed.
        gameObject.tag = "active";        
        gameObject.AddComponent<WaypointPass>();
    }

    public void CreatingPassivePass()
    {
        gameObject.name = "pass";
        gameObject.tag = "Untagged";
        gameObject.AddComponent<WaypointPass>();
    }

    public void CreatingWaiting()
    {
        gameObject.name = "waiting";
        gameObject.tag = "active";
        gameObject.AddComponent<WaypointWating>();
    }

    public void CreatingAttack()
    {
        gameObject.name = "attack";
        gameObject.tag = "active";
        gameObject.AddComponent<WaypointAttack>();
    }

    public void CreatingPassiveAttack()
    {
        gameObject.name = "attack";
        gameObject.tag = "Untagged";
        gameObject.AddComponent<WaypointAttack>();
    }

    public void CreatingSelector()
    {
        // The tag is left as it was.
        gameObject.name = "selector";        
        gameObject.AddComponent<WaypointSelector>();
    }

    public void CreatingTrick()
    {
        gameObject.name = "trick";
        gameObject.tag = "active";
        gameObject.AddComponent<WaypointTrick>();
    }

    public void CreatingPassiveTrick()
    {
        gameObject.name = "trick";
        gameObject.tag = "Untagged";
        gameObject.AddComponent<WaypointTrick>();
    }

    public void CreatingPassiveOut()
    {
        gameObject.name = "out";
        gameObject.tag = "Untagged";
        gameObject.AddComponent<WaypointOut>();
    }

    public void CreatingPassiveLose()
    {
        gameObject.name = "lose";
        gameObject.tag = "Untagged";
        gameObject.AddComponent<WaypointLose>();
    }
}
