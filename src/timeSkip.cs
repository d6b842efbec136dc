using UnityEngine;

/// <summary>
/// The skip price is five per second, so 30 seconds costs 150.
/// </summary>
public class timeSkip : MonoBehaviour {

	public int GetSkipValue(int seconds){
		int price = seconds * 5;
		return price;
	}
}
