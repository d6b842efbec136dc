/*
 * Floats a reward label upward from where it started. Once it has risen 0.3 units it destroys
 * itself and credits tmp_reward to the controlScript on "_Control". SetReward must run before
 * then, or zero coins are added.
 */
using UnityEngine;

public class busRewardControl : MonoBehaviour
{
    [SerializeField]
    private GameObject rewardValue;

    float defaultPos;
    float moving;

    int tmp_reward = 0;

	// Use this for initialization
	void Start ()
    {
        defaultPos = transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (transform.position.y - defaultPos < 0.3f)
        {
            transform.Translate(Vector3.up * Time.deltaTime / 2);
        }
        else
        {
            Destroy(gameObject);
            controlScript tmp_controlScript = GameObject.Find("_Control").GetComponent<controlScript>();
            tmp_controlScript.AddCoins(tmp_reward);
        }
	}

    public void SetReward(int berthNum)
    {
        // Berth index 0 pays 5 and index 2 pays (2 + 1) * 5 = 15.
        tmp_reward = (berthNum + 1) * 5;
        rewardValue.GetComponent<tk2dTextMesh>().text = tmp_reward.ToString();

    }
}
