/*
 * Drives a cargo loader. Once it has a target berth, it rolls right with spinning wheels until its
 * x maps to that berth. It then swaps to its back sprites and asks ppl_spawner on spawnerObj to
 * add cargo for that berth. Finally it reverses left and destroys itself once past x = -20.
 */
using UnityEngine;

public class cargoLoader_ai : MonoBehaviour
{
    [SerializeField]
    private Transform wheel01;
    [SerializeField]
    private Transform wheel02;

    [SerializeField]
    private GameObject basic;

    [SerializeField]
    private GameObject shelf;
    [SerializeField]
    private GameObject cargo;
    [SerializeField]
    private GameObject back;
    [SerializeField]
    private GameObject backShelf;

    public GameObject spawnerObj;

    int currentBerth = -1;
    /// <summary>
    /// A value of -1 means no target, so the loader stays idle. A value of -2 means the delivery is
    /// done and it is driving back.
    /// </summary>
    int targetBerth = -1;

    [SerializeField]
    int speed;

    [SerializeField]
    float test;

    // Update is called once per frame
    void Update()
    {
        if ((targetBerth != -1) && (targetBerth != -2))
        {
            wheel01.Rotate(0, 0, -150 * Time.deltaTime * speed);
            wheel02.Rotate(0, 0, -150 * Time.deltaTime * speed);
            test = (transform.position.x - 1.5f) / 11.0f;
            // Only positions right of x = 1.5 get a berth; anything else counts as -1, which never
            // equals a real target.
            if ((transform.position.x-1.5f)/11.0f>0)
            {
                // The cast applies before the division, so this is integer division: x = 24 gives
                // (int)22.5 = 22, and 22 / 11 = berth 2.
                currentBerth = (int)(transform.position.x - 1.5f) / 11;
            }
            else
            {
                currentBerth = -1;
            }

            if (currentBerth != targetBerth)
            {
                transform.Translate(Time.deltaTime * speed, 0, 0);
            }
            else
            {
                basic.SetActive(false);
                shelf.SetActive(false);
                cargo.SetActive(false);
                back.SetActive(true);
                tk2dSprite tmp_tk = back.GetComponent<tk2dSprite>();
                tmp_tk.SortingOrder = 5050;
                tk2dSprite tmp_tk2 = backShelf.GetComponent<tk2dSprite>();
                tmp_tk2.SortingOrder = 5050;
                spawnerObj.GetComponent<ppl_spawner>().AddCargoFromLoader(targetBerth);
                // Setting -2 makes the delivery happen once. The block below then starts the
                // return trip in this same frame.
                targetBerth = -2;
            }
        }

        if (targetBerth == -2)
        {
            wheel01.Rotate(0, 0, 150 * Time.deltaTime * speed);
            wheel02.Rotate(0, 0, 150 * Time.deltaTime * speed);
            transform.Translate(-Time.deltaTime * speed, 0, 0);

            if (transform.position.x < -20)
            {
                Destroy(gameObject); 
            }
        }

    }

    public void SetTargetBerth(int a)
    {
        targetBerth = a;
    }
}
