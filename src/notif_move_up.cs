/*
 * Drives one notification icon: Move slides it up one row, Remove destroys it, and ActivateNotif
 * and DeactivateNotif switch it between full and half alpha with its collider on or off.
 * icon_notifs reads moveIn to wait until every icon has stopped.
 */
using UnityEngine;

public class notif_move_up : MonoBehaviour
{
    public bool moveIn = false;
    private float moveCount = 0.0f;

    public void Move()
    {
        moveIn = true;
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        // At 2 units per second it stops once moveCount reaches 1.1, the row spacing; the last
        // step can overshoot by up to 2 * deltaTime, e.g. 0.067 at 30 fps.
        if (moveIn && moveCount < 1.1)
        {
            transform.position += new Vector3(0.0f, 2.0f * Time.deltaTime, 0.0f);
            moveCount += 2.0f * Time.deltaTime;
        }
        else if(moveIn)
        {
            // Resetting moveCount lets the next Move slide a full row again.
            moveCount = 0.0f;
            moveIn = false;
        }
    }

    public void ActivateNotif()
    {
        gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    public void DeactivateNotif()
    {
        gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
