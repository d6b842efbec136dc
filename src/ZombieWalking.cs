/*
 * Moves an object toward its ball each frame while isMoving is set, facing it.
 */
using UnityEngine;

public class ZombieWalking : MonoBehaviour
{
    [SerializeField]private Transform ballTarget;
    public bool isMoving = false;
    float speed = 1.5f;

    public void SetBall(Transform tm)
    {
        ballTarget = tm;
        // Each assignment rerolls speed between 0.75 and 1.55 units per second; before any
        // assignment it stays 1.5.
        speed = Random.Range (0.75f, 1.55f);
    }

    void Update()
    {
        if (isMoving)
        {
            transform.position = Vector3.MoveTowards (transform.position, ballTarget.position, Time.deltaTime*speed);

            // When x equals the ball's x, GoLeft is chosen.
            if (transform.position.x < ballTarget.position.x)
            {
                var script = gameObject.GetComponent<PlayerAI> ();
                script.GoRight ();
            } else
            {
                var script = gameObject.GetComponent<PlayerAI> ();
                script.GoLeft ();
            }
        }
    }
}
