/*
 * Builds a shop row at start: one ship at the origin, then nine room and ship pairs spaced 9.5
 * units apart along x. The ships sit at z = -2 in front of the rooms and are tilted by 1 degree.
 */
using UnityEngine;

public class shop_control : MonoBehaviour {

    // USER RESOURCES
    int coins;
    int bux;


    public GameObject shipPrefab;
    public GameObject roomPrefab;

	// Use this for initialization
	void Start () {
        Instantiate(shipPrefab, new Vector3(0f, 0f, -2f), Quaternion.Euler(0f,0f,1f));
        for (int i = 1; i < 10; i++)
        {
            Instantiate(roomPrefab, new Vector3(9.5f * i, 0f, 0f), Quaternion.identity);
            GameObject tmpship = Instantiate(shipPrefab, new Vector3(9.5f*i, 0f, -2f), Quaternion.Euler(0f, 0f, 1f)) as GameObject;
            if (i % 2 == 0)
            {
                tk2dSprite tmp_tk2 = tmpship.GetComponent<tk2dSprite>();
                tmp_tk2.SetSprite(tmp_tk2.GetSpriteIdByName("cargo4"));
            }

            // This check comes after the even test, so i = 6 ends up with cargo5.
            if (i % 3 == 0)
            {
                tk2dSprite tmp_tk2 = tmpship.GetComponent<tk2dSprite>();
                tmp_tk2.SetSprite(tmp_tk2.GetSpriteIdByName("cargo5"));
            }
        }
	}

    void CloseShop()
    {
        // Leaves the shop by loading scene index 0.
        Application.LoadLevel(0);
    }
	
}
