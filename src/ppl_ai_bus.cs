/*
 * On its first Update, the passenger parents itself to targetBus and sits at positionInBus in
 * local space. If targetBus is missing, it takes the bus and seat from the People_Spawner's
 * ppl_spawner instead.
 */
using UnityEngine;

public class ppl_ai_bus : MonoBehaviour 
{
	public GameObject targetBus;
	public Vector3 positionInBus;
	public bool lastGuy;

	private float speed = 1f;
	private character_generator cG;

	private bool active = true;
	private bool canGo = true;

	void Start () 
	{
		cG = GetComponent<character_generator>();
		cG.moving = false;
		cG.enabled = true;
	}
	
	void Update () 
	{
		if(active){
			if(targetBus != null){
				transform.parent = targetBus.transform;
			}else{
				Debug.LogWarning("Correcting");
				ppl_spawner tmp_spawner = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
				transform.parent = (tmp_spawner.GetBus()).transform;
				positionInBus = tmp_spawner.ActualPosInBus();
			}
			transform.localPosition = positionInBus;
			// Placement happens once; later frames do nothing.
			active = false;
			// Only the passenger flagged lastGuy triggers ActivateStatic on _Control's
			// icon_notifs.
			if(lastGuy && canGo){
				icon_notifs mmm = GameObject.Find("_Control").GetComponent<icon_notifs>();
				mmm.ActivateStatic();
			}
		}
	}
}
