/*
 * Fills one trip button from controlScript data. A trip above res_level has its button disabled
 * and, when isRenderUnlock is set, shows its unlock level. An unlocked trip shows its duration
 * instead. SetCachedObj must be called first, because SyncPlace reads controlScript from that
 * object.
 */
using UnityEngine;

public class syncTripInfo : MonoBehaviour {
	[SerializeField] private int id;
	private GameObject cachedObj;
	[SerializeField] private GameObject cachedTime;
	[SerializeField] private GameObject cachedTimeCount;
	[SerializeField] private GameObject cachedMin;
	[SerializeField] private GameObject cachedHour;
	[SerializeField] private GameObject cachedLvl;
	private controlScript cS;

	public void SetCachedObj(GameObject gO){
		cachedObj = gO;
	}

	public bool SyncPlace(bool isRenderUnlock){
		bool isLockOnScreen = false;
		cS = cachedObj.GetComponent<controlScript>();
		tk2dTextMesh tmp_timeCount = cachedTimeCount.GetComponent<tk2dTextMesh>();
		// This call also writes the trip's list index into the button param; an unknown id logs
		// and falls back to index 0.
		int tmpID = GetIDFromList(id);
		if (cS.list_allTrips[tmpID].GetUnlockLvl() > cS.res_level) {
			cachedTime.SetActive(false);
			if (isRenderUnlock){
				cachedLvl.SetActive(true);
				tmp_timeCount.text = "" + cS.list_allTrips[tmpID].GetUnlockLvl();
				isLockOnScreen = true;
			} else {
				cachedTimeCount.SetActive(false);
			}
			GetComponent<tk2dButtonParam>().enabled = false;
		} else {
			int tmp_sec = cS.list_allTrips[tmpID].GetTripTime();
			if (tmp_sec < 60){
				tmp_timeCount.text = "" + tmp_sec;
				cachedMin.SetActive (true);
			} else {
				// Times of 60 seconds or more are divided by 60, so 90 seconds shows as 1.5 with
				// the hour label.
				float tmp_time = (float)tmp_sec / 60;
				tmp_timeCount.text = "" + tmp_time;
				cachedHour.SetActive (true);
			}
		}
		return isLockOnScreen;
	}

	private int GetIDFromList(int tID){
		for(int i = 0; i < cS.list_allTrips.Count; i++){
			if(cS.list_allTrips[i].GetTripID() == tID){
				tk2dButtonParam tmp_ID = GetComponent<tk2dButtonParam>();
				tmp_ID.param = i;
				return i;
			}
		}
		Debug.LogError("No trip with that ID");
		return 0;
	}
}
