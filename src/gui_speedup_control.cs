/*
 * Update calls SetSkipValue on every frame while startUpdate is true, and SetSkipValue's body is
 * empty.
 */
using UnityEngine;

public class gui_speedup_control : MonoBehaviour 
{
	private int skip;
	private bool startUpdate;
	public int linkedTimer;

	private control_time cT;
	private tk2dTextMesh skip_text;

	public void SetSkipValue ()
	{
	}

	void Update () 
	{
		if (startUpdate) SetSkipValue();
	}
}
