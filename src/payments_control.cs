/*
 * Checks premium affordability through the user_resources component on the data object, fetching
 * that component on each call.
 */
using UnityEngine;

public class payments_control : MonoBehaviour {

	public enum paymentTypes
	{
		SkipTransportLocalTimer,
	}
	[SerializeField]
	private GameObject dataObj;

	/// <summary>
	/// When CheckForPremium returns false, only "No premium" is logged.
	/// </summary>
	public void CreatePayment(int premiumCost, paymentTypes type)
	{
		user_resources ur = dataObj.GetComponent<user_resources>();
		if(ur.CheckForPremium( premiumCost))
		{
			switch(type)
			{
			case paymentTypes.SkipTransportLocalTimer:
				break;
			}
		}
		else
			Debug.Log("No premium");
	}
	public bool CheckForPremium(int premiumCost)
	{
		user_resources ur = dataObj.GetComponent<user_resources>();
		return ur.CheckForPremium( premiumCost);
	}
}
