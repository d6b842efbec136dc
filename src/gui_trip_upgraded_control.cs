/*
 * Activates the first or second linked object for type 0 or 1; other values change nothing.
 */
using UnityEngine;

public class gui_trip_upgraded_control : MonoBehaviour {

	[SerializeField] private GameObject trip0;
	[SerializeField] private GameObject trip1;


	public void SetIcon(int type){
		if (type==0){
			trip0.SetActive(true);
		}else if (type==1){
			trip1.SetActive(true);
		}
	}
}
