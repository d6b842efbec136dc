using UnityEngine;

/// <summary>
/// Countdown label of a sailing timer (and of the oil refill): counts defaultSecs down to 0 by
/// itself and shows hours, minutes and seconds. ChangeDefaultSec resyncs it with the global timer
/// after a pause.
/// </summary>
public class timer_sailTS : MonoBehaviour {
	[SerializeField]
	private Transform h;
	[SerializeField]
	private Transform m;
	[SerializeField]
	private Transform s;

	public int currentBerth;
	public int defaultSecs;

	private int startedSecs = -1;
	private float secsLeft;

	public void ChangeDefaultSec(int seconds){
		defaultSecs = seconds;
		startedSecs = seconds;
		secsLeft = seconds;
	}

	void Update () {
		// A new start value set from outside starts the count again.
		if (defaultSecs != startedSecs) {
			ChangeDefaultSec(defaultSecs);
		}
		secsLeft = CountDown(secsLeft, h, m, s);
	}

	/// <summary>
	/// One frame of a countdown label (also timer_buildTS's): the seconds left go down to 0 and show as
	/// hours, minutes and seconds.
	/// </summary>
	internal static float CountDown(float secsLeft, Transform h, Transform m, Transform s) {
		secsLeft -= Time.deltaTime;
		if (secsLeft < 0f) {
			secsLeft = 0f;
		}
		int seconds = (int)secsLeft;
		h.GetComponent<tk2dTextMesh>().text = (seconds / 3600).ToString();
		m.GetComponent<tk2dTextMesh>().text = (seconds / 60 % 60).ToString();
		s.GetComponent<tk2dTextMesh>().text = (seconds % 60).ToString();
		return secsLeft;
	}
}
