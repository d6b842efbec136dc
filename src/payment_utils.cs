/*
 * Asks the user_resources on the data object whether a premium cost can be paid.
 */
using UnityEngine;

public class payment_utils : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public bool CheckForPremium(int premiumCost)
	{
		user_resources ur = dataObj.GetComponent<user_resources>();
		return ur.CheckForPremium(premiumCost);
	}
}
