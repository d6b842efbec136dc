/*
 * Holds three premium product ID strings as public constants: one generic and one per store.
 */
using UnityEngine;

public class IAPcontrol : MonoBehaviour {


	public const string premium20 = "premium_20";
	public const string premium20AppStore = "app_premium_20";
	public const string premium20GooglePlay = "gp_premium_20";

}
