/*
 * Fades a character's six sprites in and out and moves it between parents. Each frame a shared
 * colour's alpha moves by Time.deltaTime, toward 0 while disableChar is set and toward 1
 * otherwise, so a full fade takes about a second. SetHumanOnShip fades the character out,
 * reparents it to the given object at the given position, then fades it back in.
 * RemoveHumanFromBerth fades it out and destroys it.
 */
using UnityEngine;

public class charTransparent : MonoBehaviour
{
    public tk2dSprite head;
    public tk2dSprite body;
    public tk2dSprite hair;
    public tk2dSprite legs;
    public tk2dSprite leg01;
    public tk2dSprite leg02;
    
    /// <summary>
    /// One colour is copied from head in Start and written to all six sprites, so they fade
    /// together using head's RGB.
    /// </summary>
    Color tmp_color;
    bool disableChar = false;
    bool removeChar = false;
    GameObject shipParent;
    Vector3 shipParentPos;

	// Use this for initialization
	void Start ()
    {
        tmp_color = head.color;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if ((tmp_color.a > 0) && (disableChar))
        {
            tmp_color.a -= Time.deltaTime;
            head.color = tmp_color;
            body.color = tmp_color;
            hair.color = tmp_color;
            legs.color = tmp_color;
            leg01.color = tmp_color;
            leg02.color = tmp_color;
        }
        else if (disableChar)
        {
            tmp_color.a = 0;
            head.color = tmp_color;
            body.color = tmp_color;
            hair.color = tmp_color;
            legs.color = tmp_color;
            leg01.color = tmp_color;
            leg02.color = tmp_color;
            
            head.SortingOrder = 0;
            body.SortingOrder = 0;
            hair.SortingOrder = 0;
            legs.SortingOrder = 0;
            leg01.SortingOrder = 0;
            leg02.SortingOrder = 0;

            if (!removeChar)
            {
                SetParent();    
                disableChar = false;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        // This runs in the same frame as the block above, so fading in begins immediately after
        // reparenting.
        if ((tmp_color.a < 1) && (!disableChar))
        {
            tmp_color.a += Time.deltaTime;
            head.color = tmp_color;
            body.color = tmp_color;
            hair.color = tmp_color;
            legs.color = tmp_color;
            leg01.color = tmp_color;
            leg02.color = tmp_color;
        }
        else if ((!disableChar) && (tmp_color.a != 1))
        {
            tmp_color.a = 1;
            head.color = tmp_color;
            body.color = tmp_color;
            hair.color = tmp_color;
            legs.color = tmp_color;
            leg01.color = tmp_color;
            leg02.color = tmp_color;

            ship_control tmp_sc = transform.parent.transform.parent.gameObject.GetComponent<ship_control>();
            tmp_sc.AddHumanOnShip();
        }
	}

    public void SetParent()
    {
        transform.parent = shipParent.transform;
        transform.position = shipParentPos;
    }

    /// <summary>
    /// Only records the target here; Update calls SetParent after the fade-out finishes.
    /// </summary>
    public void SetHumanOnShip(GameObject tmpGO, Vector3 tmpPosGO)
    {
        shipParent = tmpGO;
        shipParentPos = tmpPosGO;
        disableChar = true;
    }

    /// <summary>
    /// Because removeChar stays set, the fade-out ends in Destroy rather than a reparent.
    /// </summary>
    public void RemoveHumanFromBerth()
    {
        removeChar = true;
        disableChar = true;
    }
}
