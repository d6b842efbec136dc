/*
 * Displays one relax zone slot by enabling exactly one of the freeSlot, inUse or closed children
 * to match the slot state. Switching to inUse also collects the h, m, s and skip text meshes by
 * child name. StartTimer then records which timer to follow, the UserTimers holding it and the
 * SpeedupControl that prices skips. From then on, Update refreshes the countdown and the relaxZone
 * skip cost each frame. The labels come only from ChangeState(inUse), so that state must be set
 * before a running timer can be shown.
 */
using UnityEngine;

public class RelaxSlotControl : MonoBehaviour {

	//on states 
	public Transform freeSlot;
	public Transform inUse;
	public Transform closed;

	//time labels
	private tk2dTextMesh s;
	private tk2dTextMesh m;
	private tk2dTextMesh h;

	//skip button label
	private tk2dTextMesh skip;
	
	private UserTimers uT;
	
	private Timer slotTimer;
	private int timerID;

	private bool isTimer = false;
	private SpeedupControl sC;
	
	public void ChangeState(RelaxSlot.slotStates state){
		
		if (state == RelaxSlot.slotStates.opened){
			freeSlot.gameObject.SetActive(true);
			inUse.gameObject.SetActive(false);
			closed.gameObject.SetActive(false);
		} else if(state == RelaxSlot.slotStates.closed){
			freeSlot.gameObject.SetActive(false);
			inUse.gameObject.SetActive(false);
			closed.gameObject.SetActive(true);
		} else if(state == RelaxSlot.slotStates.inUse){
			freeSlot.gameObject.SetActive(false);
			inUse.gameObject.SetActive(true);
			closed.gameObject.SetActive(false);
			Transform[] allItems = inUse.GetComponentsInChildren<Transform>();
			foreach(Transform t in allItems){
				if(t.name == "h"){
					h = t.GetComponent<tk2dTextMesh>();
				}
				else if(t.name == "m"){
					m = t.GetComponent<tk2dTextMesh>();
				}
				else if(t.name == "s"){
					s = t.GetComponent<tk2dTextMesh>();
				} else if(t.name == "skip"){
					skip = t.GetComponent<tk2dTextMesh>();
				}
			}
		}
		
		
	}
	

	public void StartTimer (Transform dataObj,int timerID, SpeedupControl sC) {
	    this.timerID = timerID;
		uT = dataObj.GetComponentInChildren<UserTimers>(); 
		isTimer = true;
		this.sC = sC;
		
		
	}

	// Update is called once per frame
	public void Update () {



		// Drawing waits for StartTimer and stops as soon as the timer ID leaves UserTimers, which
		// leaves the last numbers on the labels.
		if (isTimer && uT.isTimerExist(timerID)) {
	
			Timer tmpT = uT.GetTimerByID(timerID);
			float tmpS = tmpT.GetSeconds();


			
			// The seconds are truncated into parts. For example, 7384.9 gives ch = 2, cm = (7384.9
			// - 7200) / 60 = 3 and cs = 7384.9 - 180 - 7200 = 4.
			int ch = (int)(tmpS / 3600f);
			int cm = (int)((tmpS-ch*3600) / 60f);
			int cs = (int)((tmpS-cm*60-ch*3600));
			
			h.text = ch.ToString();
			m.text = cm.ToString();
			s.text = cs.ToString();


			// The skip cost uses the whole seconds priced as a relaxZone timer.
			skip.text = sC.GetSkipCost((int)tmpS, Timer.timerTypes.relaxZone).ToString();

		}
		
		
	}
}
