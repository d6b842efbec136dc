using UnityEngine;

/// <summary>
/// Countdown label of the berth building timer: SetTimer starts it, ChangeDefaultSec resyncs it
/// with the global timer after a pause. Shows hours, minutes and seconds down to 0.
/// </summary>
public class timer_buildTS : MonoBehaviour {
	[SerializeField]
	private Transform h;
	[SerializeField]
	private Transform m;
	[SerializeField]
	private Transform s;

	private bool isCounting;
	private float secsLeft;

	public void SetTimer(int seconds){
		secsLeft = seconds;
		isCounting = true;
	}

	public void ChangeDefaultSec(int seconds){
		secsLeft = seconds;
	}

	void Update () {
		if (!isCounting) {
			return;
		}
		secsLeft = timer_sailTS.CountDown(secsLeft, h, m, s);
	}
}
