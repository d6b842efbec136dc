/*
 * Describes one mission as a target, a progress counter against a required count, a reward, and
 * flags for completion and scale animation; the constructor fills one of four presets.
 */
using UnityEngine;

public class global_missionsClass {

	public int missionID = -1;
	public int targetID = -1;
	public string targetName = "NONAME";
	public type typeOfmission;
	public int count_now = 0;
	public int count_task = 0;
	public int priority = -1;
	public short reward = 0;
	public short global_type = -1;

	public bool isComplete = false;
	public bool isFinished = false;

	public bool downScale = false;
	public float downScaleT = 0;

	public bool upScale = false;
	public float upScaleT = 0;

	public enum type {
		pplToPlace,
		countPlace,
		countPpl,
		countTravel
	};

	/// <summary>
	/// Values 1 to 4 pick a preset, each of type countPpl with missionID 1; any other value keeps
	/// the defaults, so missionID stays -1 and targetName "NONAME".
	/// </summary>
	public global_missionsClass (short n_type) {
		if (n_type == 1) {
			typeOfmission = type.countPpl;
			count_now = 0;
			count_task = 15;
			priority = 1;
			missionID = 1;
			targetID = 2;
			targetName = "Near Island";
			reward = 3;
			global_type = 0;
		}

		// Only this preset sets global_type 1; the others set 0.
		if (n_type == 2) {
			typeOfmission = type.countPpl;
			count_now = 0;
			count_task = 5;
			priority = 1;
			missionID = 1;
			targetID = 1;
			targetName = "Event Mission";
			reward = 3;
			global_type = 1;
		}

		if (n_type == 3) {
			typeOfmission = type.countPpl;
			count_now = 0;
			count_task = 5;
			priority = 1;
			missionID = 1;
			targetID = 1;
			targetName = "Third Mission";
			reward = 4;
			global_type = 0;
		}

		if (n_type == 4) {
			typeOfmission = type.countPpl;
			count_now = 0;
			count_task = 5;
			priority = 1;
			missionID = 1;
			targetID = 1;
			targetName = "Fourh Mission";
			reward = 4;
			global_type = 0;
		}
	}
}
