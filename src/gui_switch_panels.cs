/*
 * Each frame, slides panel_a down and panel_b up at 3 units per second scaled by Time.deltaTime,
 * until they reach -4.7 and -6.35, then holds them there. Setting goBack afterwards slides both
 * back to -3.84 and -7.42, resets both flags and disables the component.
 */
using UnityEngine;

public class gui_switch_panels : MonoBehaviour
{
	public GameObject panel_a;
	public GameObject panel_b;
	[SerializeField] private bool changed;
	public bool goBack;

	private const float switch_speed = 3;
	
	// Update is called once per frame
	void Update () {
		if(!changed){
		
			if(panel_a.transform.position.y > -4.7f)
			   panel_a.transform.Translate(0, -switch_speed*Time.deltaTime, 0);
			if(panel_b.transform.position.y < -6.35f)
			   panel_b.transform.Translate(0, switch_speed*Time.deltaTime, 0);
			// A panel can pass its threshold by up to one frame's movement, and changed is set
			// only once both panels have arrived.
			if(panel_a.transform.position.y <=-4.7f)
				if(panel_b.transform.position.y >=-6.35f)
				{
					changed = true;
				}
		}
		else if(goBack && changed){
			if(panel_a.transform.position.y < -3.84 )
				panel_a.transform.Translate(0, switch_speed*Time.deltaTime, 0);
			if(panel_b.transform.position.y > -7.42)
				panel_b.transform.Translate(0, -switch_speed*Time.deltaTime, 0);
			if(panel_a.transform.position.y >=-3.84f)
				if(panel_b.transform.position.y <= -7.42)
			{
				changed = false;
				goBack = false;
				this.enabled = false;
			}
		}
	}
}
