/*
 * Shows one animation object per started relax on a relax zone building. StartRandomAnimation
 * picks a random position, enables its object and queues the index. StopRandomAnimation disables
 * and dequeues the oldest index, so stops follow start order rather than a particular player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RelaxZoneViewControl : MonoBehaviour {

    // ========================================================================================== SCENE OBJECTS

    [SerializeField] private Transform anim01, anim02, anim03, anim04;

    // ========================================================================================== LOGIC

    private int maxAnims = 3;
    /// <summary>
    /// Indices of animations started and not yet stopped, oldest first. The same index can be
    /// queued twice.
    /// </summary>
    private List<int> usedPositions = new List<int>();


    // ============================================= RENDER
    public void StartRandomAnimation() {

        // The integer overload of Random.Range excludes its maximum, so with maxAnims at 3 this
        // yields 0, 1 or 2.
        int curRandom = Random.Range(0, maxAnims);
        if (curRandom == 0) {
            anim01.gameObject.SetActive(true);
        } else if (curRandom == 1) {
            anim02.gameObject.SetActive(true);
        } else if (curRandom == 2) {
            anim03.gameObject.SetActive(true);
        } else if (curRandom == 3) {
            anim04.gameObject.SetActive(true);
        }

        usedPositions.Add(curRandom);
    }

    public void StopRandomAnimation() {

        // With an empty queue the call does nothing.
        if (usedPositions.Count > 0) {

            int curRandom = usedPositions[0];
            if (curRandom == 0) {
                anim01.gameObject.SetActive(false);
            } else if (curRandom == 1) {
                anim02.gameObject.SetActive(false);
            } else if (curRandom == 2) {
                anim03.gameObject.SetActive(false);
            } else if (curRandom == 3) {
                anim04.gameObject.SetActive(false);
            }

            usedPositions.RemoveAt(0);
        }
    }
}
