/*
 * Shows the remaining time of a UserTimers timer as hours, minutes and seconds in three text
 * meshes. StartVisualTimer stores the timer ID and the UserTimers found under the data object and
 * turns on polling. Each frame, Update redraws from the timer and stops polling once the timer no
 * longer exists, leaving the last values shown.
 */
using UnityEngine;

public class UpdateTimer : MonoBehaviour {
	[SerializeField]
	private Transform h;
	[SerializeField]
	private Transform m;
	[SerializeField]
	private Transform s;

	bool isUpdating;
	UserTimers uT;
	int timerID = -1;

	public void StartVisualTimer(Transform dataObj,int timerID){
		this.timerID = timerID;
		this.uT = dataObj.GetComponentInChildren<UserTimers> ();
		isUpdating = true;
	}

	public void ChangeVisualTimer(int seconds){
		int h = seconds / 3600;
		int m = seconds / 60 % 60;
		int s = seconds % 60;

		// Negative hours are clamped to 0. As a check, 3725 seconds shows 1, 2 and 5.
		if (h < 1) {
			h = 0;
		}



		tk2dTextMesh text_h = this.h.GetComponent<tk2dTextMesh> ();
		text_h.text = h.ToString();

		tk2dTextMesh text_m = this.m.GetComponent<tk2dTextMesh> ();
		text_m.text = m.ToString();

		tk2dTextMesh text_s = this.s.GetComponent<tk2dTextMesh> ();
		text_s.text = s.ToString();
	}

	// Update is called once per frame
	void Update () {
		if (isUpdating) {
			if (uT.isTimerExist (timerID)) {
				ChangeVisualTimer (uT.GetTimerByID (timerID).GetSeconds ());
			} else {
				isUpdating = false;
			}
		}
	}
}
