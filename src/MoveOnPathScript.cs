/*
 * Walks a player along the waypoint list of an EditorPathScript and acts on each waypoint by its
 * name and tag. Update moves toward pathObjs[currentWayPointID], turns the sprite left or right
 * through PlayerAI and spins the carried ball. On arrival it advances the index, hands the ball to
 * BallControl, stops at a waiting node, or passes control to ZombieWalking. GoToStart places and
 * enables the walker, and StartMoving or MoveToNextPoint set it moving. SetBall, ClearBall and
 * SetBallPos manage the ball state that decides which arrival branch runs.
 */
using UnityEngine;

public class MoveOnPathScript : MonoBehaviour
{
    [SerializeField]
    private Transform pathObj;
    public EditorPathScript pathToFollow;
    /// <summary>
    /// Index into pathToFollow.pathObjs; Update and MoveToNextPoint wrap it to 0 only when the path
    /// loops.
    /// </summary>
    public int currentWayPointID = 0;
    public Transform ballPosition;
    [SerializeField]
    private bool isGk;
    /// <summary>
    /// Set through SetBallPos; a goalkeeper without the ball faces it, so it must be set before
    /// such a keeper moves past the first waypoint.
    /// </summary>
    private Transform ballTarget;
    /// <summary>
    /// Units per second passed to MoveTowards; Start halves it for goalkeepers.
    /// </summary>
    private float speed = 2;
    public float rotationSpeed = 5;
    /// <summary>
    /// A waypoint counts as reached once it is within this many units.
    /// </summary>
    float reachDistance = 0.2f;
    /// <summary>
    /// Accumulated z angle of ballPosition in degrees while carrying.
    /// </summary>
    float tmpRotation;
    private Vector3 lastPos;
    private Vector3 currentPos;
    private bool isMoving;
    [SerializeField]
    private bool hasBall;

    void Start()
    {
        lastPos = transform.position;
        if (isGk)
        {
            // 2 becomes 1, so a keeper covers one unit per second.
            speed = speed / 2;
        }
    }

    public void GoToStart()
    {
        if (pathToFollow != null)
        {
            // Teleports to the current index, not necessarily index 0; after StopMoving that index
            // is 0. Needs a ZombieWalking on the same object, which it turns off so only this
            // script drives the player.
            transform.position = pathToFollow.pathObjs[currentWayPointID].position;
            enabled = true;
            Debug.Log("gn " + gameObject.name);
            GetComponent<ZombieWalking>().enabled = false;
        }
        else
        {
            Debug.Log("Not");
        }
    }

    public void StartMoving()
    {
        // Needs a PlayerAI on the same object.
        isMoving = true;
        PlayerAI player = GetComponent<PlayerAI>();
        player.SetAnimation(PlayerAI.animTypes.running);
    }

    void Update()
    {
        if (isMoving)
        {
            // Facing is taken from the previous waypoint, so at index 0 it is left unchanged.
            if (currentWayPointID > 0)
            {
                if (isGk && !hasBall)
                {
                    PlayerAI GK = GetComponent<PlayerAI>();
                    if (ballTarget.position.x > transform.position.x)
                    {
                        GK.GoRight();
                    }
                    else
                    {
                        GK.GoLeft();
                    }
                }
                else
                {
                    // Faces right when the current waypoint lies to the right of the previous one,
                    // e.g. x 3 after x 1.
                    if (pathToFollow.pathObjs[currentWayPointID].position.x > pathToFollow.pathObjs[currentWayPointID - 1].position.x)
                    {
                        PlayerAI player = GetComponent<PlayerAI>();
                        player.GoRight();
                    }
                    else
                    {
                        PlayerAI player = GetComponent<PlayerAI>();
                        player.GoLeft();
                    }
                }
                
            }

            // Measured before the step, so arrival is judged on where the player stood at the
            // start of this frame.
            float distance = Vector3.Distance(pathToFollow.pathObjs[currentWayPointID].position, transform.position);
            // MoveTowards never overshoots; at speed 2 and 0.02 s per frame it steps 0.04 units.
            transform.position = Vector3.MoveTowards(transform.position, pathToFollow.pathObjs[currentWayPointID].position, Time.deltaTime * speed);
            if (hasBall)
            {
                // Decreases by 150 times speed degrees per second: 300 at speed 2, 150 for a
                // keeper.
                tmpRotation = (150 * Time.deltaTime * -speed) + tmpRotation;
                ballPosition.rotation = Quaternion.Euler(0, 0, tmpRotation);
            }
             
            if (distance <= reachDistance)
            {
                // While carrying, ball waypoints act; without the ball only waiting and zombie
                // nodes do anything beyond advancing.
                if (hasBall)
                {
                    if (pathToFollow.pathObjs[currentWayPointID].name == "selector")
                    {
                        WaypointSelector selector = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointSelector>();
                        // Any waypoint named selector must carry a WaypointSelector.
                        selector.CreateButton(pathToFollow.pathObjs[currentWayPointID].transform);
                        currentWayPointID++;
                    }
                    else if (pathToFollow.pathObjs[currentWayPointID].name == "pass")
                    {
                        // An active pass reads the WaypointSelector on the waypoint just before
                        // it, so it must directly follow a selector. The kick happens only if that
                        // selector's isPassed is set; the button is hidden and the index advanced
                        // either way.
                        if (pathToFollow.pathObjs[currentWayPointID].tag == "active")
                        {
                            if (pathToFollow.pathObjs[currentWayPointID - 1].GetComponent<WaypointSelector>().isPassed)
                            {
                                WaypointPass controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointPass>();
                                BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                                ball.MoveToPoint(controller.GetTargetPos());
                                hasBall = false;
                            } else
                            {
                                Debug.Log("Not Passed");
                            }                            
                            pathToFollow.pathObjs[currentWayPointID - 1].GetComponent<WaypointSelector>().HideButton();
                        } else
                        {
                            // A passive pass always kicks the ball to the pass target and lets go
                            // of it.
                            Debug.Log("Passive Pass Code " + gameObject.name);
                            WaypointPass controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointPass>();
                            BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                            ball.MoveToPoint(controller.GetTargetPos());
                            hasBall = false;
                        }
                        currentWayPointID++;
                    }
                    else if (pathToFollow.pathObjs[currentWayPointID].name == "attack")
                    {
                        // An active attack also reads the preceding selector's isPassed; when set,
                        // the ball goes to the attack target with the pass animation.
                        if (pathToFollow.pathObjs[currentWayPointID].tag == "active")
                        {
                            if (pathToFollow.pathObjs[currentWayPointID - 1].GetComponent<WaypointSelector>().isPassed)
                            {
                                WaypointAttack controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointAttack>();
                                BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                                ball.MoveToPoint(controller.GetTargetPos());
                                PlayerAI player = GetComponent<PlayerAI>();
                                player.SetAnimation(PlayerAI.animTypes.pass);
                            } else
                            {
                                pathToFollow.pathObjs[currentWayPointID - 1].GetComponent<WaypointSelector>().HideButton();
                                currentWayPointID++;
                            }                                                        
                        } else
                        {
                            WaypointAttack controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointAttack>();
                            BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                            ball.MoveToPoint(controller.GetTargetPos());
                            PlayerAI player = GetComponent<PlayerAI>();
                            player.SetAnimation(PlayerAI.animTypes.pass);
                        }                                               
                        currentWayPointID++;
                    } else if (pathToFollow.pathObjs[currentWayPointID].name == "trick")
                    {
                        // An active trick drops the ball either way: a set isPassed sends it round
                        // to the trick target, otherwise straight to the fail position. A passive
                        // trick is skipped with the ball kept.
                        if (pathToFollow.pathObjs[currentWayPointID].tag == "active")
                        {
                            if (pathToFollow.pathObjs[currentWayPointID - 1].GetComponent<WaypointSelector>().isPassed)
                            {
                                hasBall = false;
                                WaypointTrick controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointTrick>();
                                BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                                ball.MoveToPointRound(controller.GetTargetPos());
                                currentWayPointID++;
                            }
                            else
                            {
                                hasBall = false;
                                WaypointTrick controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointTrick>();
                                BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                                ball.MoveToPoint(controller.GetFailPos());
                                currentWayPointID++;
                            }                            
                        } else
                        {
                            currentWayPointID++;
                        }                        
                    } else if (pathToFollow.pathObjs[currentWayPointID].name == "lose")
                    {
                        if (pathToFollow.pathObjs[currentWayPointID].tag == "active")
                        {
                        } else
                        {
                            // The index is not advanced here; with hasBall cleared, the next frame
                            // takes the no-ball branch, which still finds the player in reach and
                            // advances past this lose node.
                            hasBall = false;
                            WaypointLose controller = pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointLose>();
                            BallControl ball = ballPosition.GetComponentInChildren<BallControl>();
                            ball.MoveToPoint(controller.GetLosePos());
                        }                        
                    }
                    else
                    {
                        currentWayPointID++;
                    }
                }
                else
                {
                    if (!hasBall)
                    {
                        // A waiting node halts the player and registers it with its WaypointWating
                        // without advancing, so MoveToNextPoint later resumes from the following
                        // node.
                        if (pathToFollow.pathObjs[currentWayPointID].name == "waiting")
                        {
                            isMoving = false;
                            pathToFollow.pathObjs[currentWayPointID].GetComponent<WaypointWating>().SetPlayer(transform);
                            PlayerAI player = GetComponent<PlayerAI>();
                            player.SetAnimation(PlayerAI.animTypes.idle);
                        }
                        else if (pathToFollow.pathObjs[currentWayPointID].name == "zombie")
                        {
                            // Hands control to ZombieWalking, giving it the ball found by the
                            // parent's PlayersViewControl; the parent must carry that component.
                            enabled = false;
                            ZombieWalking zombie = GetComponent<ZombieWalking>();
                            zombie.SetBall(transform.parent.GetComponent<PlayersViewControl>().FindBall());
                            zombie.enabled = true;
                            zombie.isMoving = true;
                        }
                        else
                        {
                            currentWayPointID++;
                        }
                    }                    
                }
                
                
            }


            // Past the last node a looping path restarts at index 0; otherwise the player stops
            // idle with the index left at Count.
            if (currentWayPointID >= pathToFollow.pathObjs.Count)
            {
                if (pathToFollow.isLoop)
                {
                    currentWayPointID = 0;
                }
                else
                {
                    isMoving = false;
                    PlayerAI player = GetComponent<PlayerAI>();
                    player.SetAnimation(PlayerAI.animTypes.idle);
                }
            }
            
            
        }
        
    }

    public void SetBall(Transform ball)
    {
        hasBall = true;
        // The ball is snapped to ballPosition and parented to it, so it follows the carrier and
        // turns with the rotation applied in Update.
        ball.transform.position = ballPosition.position;
        ball.transform.parent = ballPosition;
    }

    public void MoveToNextPoint()
    {
        
        // With five nodes and index 4 the index becomes 5: a looping path wraps to 0, a
        // non-looping one returns without moving.
        currentWayPointID++;
        if (currentWayPointID >= pathToFollow.pathObjs.Count)
        {
            if (!pathToFollow.isLoop)
            {
                return;
            }
            currentWayPointID = 0;
        }
        isMoving = true;
        PlayerAI player = GetComponent<PlayerAI>();
        player.SetAnimation(PlayerAI.animTypes.running);

    }

    public void StopMoving()
    {
        isMoving = false;
        // Only resets the index; the player stays where it is until GoToStart moves it.
        currentWayPointID = 0;
    }

    public void ClearBall()
    {
        // Only the flag changes; the ball keeps whatever parent it has.
        hasBall = false;
    }

    public void SetBallPos(Transform ball)
    {
        // Read each frame by a goalkeeper without the ball to choose its facing.
        ballTarget = ball;
    }
}
