/*
 * Spawns a random duck prefab at random intervals. The timer accumulates frame time, and once it
 * passes a target drawn from minTime to maxTime, one prefab is instantiated. The timer then resets
 * and a new target is drawn.
 */
using UnityEngine;

public class eventSpawner : MonoBehaviour
{

    public GameObject ducky;
    GameObject duckyRender;

    [SerializeField]GameObject duck01;
    GameObject duck01Render;

    [SerializeField]GameObject duck02;
    GameObject duck02Render;

    float spawnTimer = 0;
    float spawnTargetTimer;

    public float minTime;
    public float maxTime;

	// Use this for initialization
	void Start ()
    {
        spawnTargetTimer = GetRandomTimer();
	}
	
	// Update is called once per frame
	void Update ()
    {
        spawnTimer += Time.deltaTime;
        if (spawnTimer > spawnTargetTimer)
        {
            // Range(0, 100) yields 0 to 99, so ducky has a 30% chance, duck01 35% (30 to 64) and
            // duck02 35%.
            int _chance = Random.Range(0, 100);
            if (_chance < 30)
            {
                duckyRender = Instantiate(ducky) as GameObject;
            }
            else if ((_chance >= 30) && (_chance < 65))
            {
                duck01Render = Instantiate(duck01) as GameObject;
            }
            else
            {
                duck02Render = Instantiate(duck02) as GameObject;
            }
            spawnTimer = 0;
            spawnTargetTimer = GetRandomTimer();
        }
        
	}

    float GetRandomTimer()
    {
        return Random.Range(minTime, maxTime);
    }
}
