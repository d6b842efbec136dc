/*
 * Wraps Unity Ads. The parameterless ShowAds shows the default placement and clears the flag that
 * Init sets, while the typed overload shows the "aftermatchVideo" placement. HandleShowResult logs
 * whether that ad finished, was skipped or failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsControl : MonoBehaviour {

	private bool actionEnabled = false;
	private const string RewardedPlacementId = "aftermatchVideo";
	private bool isShowAward = false;

	public enum adsTypes{aftermatch}
	public void Init(){
		isShowAward = true;
	}

		
	public void ShowAds(){
		if (isShowAward) {
			Debug.Log ("Code for showing Ads");
		}

		isShowAward = false;
		Advertisement.Show ();

	}

	public void ShowAds(adsTypes type){
		// If the placement is not ready, nothing is shown and only a log line is written.
		if (Advertisement.IsReady (RewardedPlacementId)) {
			Debug.Log ("Code for showing Ads");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show (RewardedPlacementId, options);

		} else {
			Debug.Log (string.Format ("Ads not ready for placement '{0}'", RewardedPlacementId));
		}
	}

	private void HandleShowResult(ShowResult result){

		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
				break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// actionEnabled is set here and read through isActionEnabled, but the ad calls in this class
	/// never check it.
	/// </summary>
	public void EnableAction(){
		actionEnabled = true;
	}

	public bool isActionEnabled(){
		return actionEnabled;
	}


}
