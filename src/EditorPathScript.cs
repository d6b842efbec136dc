/*
 * Draws a path in the Scene view from this object's children. Each child after the first is joined
 * to the one before it by a line in the path colour, which is rayColor or enemyColor. Each such
 * child is also marked with a coloured wire sphere chosen by its name: pass, waiting, selector,
 * lose, zombie, attack or trick. The same pass rebuilds pathObjs, the public node list that
 * MoveOnPathScript walks, so the list follows the children's hierarchy order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EditorPathScript : MonoBehaviour
{
    private Transform[] theArray;
    private Texture distance;
    public Color rayColor = Color.white;
    public Color enemyColor = Color.gray;
    public bool isLoop;
    public bool isEnemy;
    /// <summary>
    /// Refilled only in OnDrawGizmos, which the Unity Editor calls; being public, Unity serializes
    /// it, so at runtime it holds whatever was last stored.
    /// </summary>
    public List<Transform> pathObjs = new List<Transform>();

    void OnDrawGizmos()
    {
        Color _color;
        if (!isEnemy)
        {
            _color = rayColor;
        } else
        {
            _color = enemyColor;
        }
        Gizmos.color = _color;
        // GetComponentsInChildren also returns this object's own Transform, which the loop below
        // drops, so three children A, B, C give pathObjs = [A, B, C].
        theArray = GetComponentsInChildren<Transform>();
        pathObjs.Clear();
        foreach(Transform path in theArray)
        {
            if (path != transform)
            {
                pathObjs.Add(path);
            }
        }
        float distance = 0f;
        // The first node gets neither a line nor a marker; with A, B, C the lines drawn are A to B
        // and B to C.
        for (int i = 0; i < pathObjs.Count; i++)
        {
            Vector3 position = pathObjs[i].position;
            if (i > 0)
            {
                Vector3 prev = pathObjs[i - 1].position;
                Gizmos.color = _color;
                Gizmos.DrawLine(prev, position);
                distance = distance + Vector3.Distance(prev, position);
                distance = (float)Math.Round((double)distance, 2);
                if (pathObjs[i].name == "pass")
                {
                    Gizmos.color = Color.magenta;
                    Gizmos.DrawWireSphere(position, 0.3f);
                    // A pass node must carry a WaypointPass with its kick target set for this call
                    // to succeed; the extra line shows where the ball is kicked.
                    Gizmos.DrawLine(position, pathObjs[i].GetComponent<WaypointPass>().GetKickPos());
                } else if (pathObjs[i].name == "waiting")
                {
                    Gizmos.color = Color.blue;
                    Gizmos.DrawWireSphere(position, 0.3f);
                } else if (pathObjs[i].name == "selector")
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawWireSphere(position, 0.25f);
                } else if (pathObjs[i].name == "lose")
                {
                    Gizmos.color = Color.green;
                    Gizmos.DrawWireSphere(position, 0.25f);
                } else if (pathObjs[i].name == "zombie")
                {
                    Gizmos.color = Color.white;
                    Gizmos.DrawWireSphere(position, 0.25f);
                } else if (pathObjs[i].name == "attack")
                {
                    Gizmos.color = Color.red;
                    // Active attacks get the larger 0.3 sphere, passive ones 0.2.
                    if (pathObjs[i].tag == "active")
                    {
                        Gizmos.DrawWireSphere(position, 0.3f);
                    } else
                    {
                        Gizmos.DrawWireSphere(position, 0.2f);
                    }
                    Gizmos.DrawLine(position, pathObjs[i].GetComponent<WaypointAttack>().GetTargetPos().position);
                }
                
                // Checked apart from the chain above; every non-trick node resets the colour to
                // the path colour for the next segment.
                if (pathObjs[i].name == "trick")
                {
                    Gizmos.color = Color.cyan;
                    Gizmos.DrawWireSphere(position, 0.3f);
                } else
                {
                    Gizmos.color = _color;
                }
            }
        }
    }
}
