/*
 * Defines idle and running states; SetAnimation fetches this object's tk2dSpriteAnimator.
 */
using UnityEngine;

public class WaypointAI : MonoBehaviour
{
    public enum animTypes { idle, running }    

    public void SetAnimation(animTypes type)
    {
        tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
    }
}
