/*
 * Holds a player at a waypoint until both ball and player are known, then sends the player onward.
 */
using UnityEngine;

public class WaypointWating : MonoBehaviour {

    [SerializeField]private Transform targetBall;
    [SerializeField]private Transform targetPlayer;

    /// <summary>
    /// Whichever of SetBall or SetPlayer is called second resumes walking; once both are set, every
    /// later call resumes it again.
    /// </summary>
    public void SetBall(Transform ball)
    {
        targetBall = ball;
        if (targetPlayer != null)
        {
            ContinueWalking ();
        }
    }

    public void SetPlayer(Transform player)
    {
        targetPlayer = player;
        if (targetBall != null)
        {
            ContinueWalking ();
        }
    }

    private void ContinueWalking()
    {
        targetPlayer.GetComponent<MoveOnPathScript> ().SetBall (targetBall);
        targetPlayer.GetComponent<MoveOnPathScript> ().MoveToNextPoint ();
    }
}
