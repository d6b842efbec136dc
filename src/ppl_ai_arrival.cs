/*
 * Sets up an arriving person. On Start it registers with the ppl_control on peopleControl to get a
 * random state, enables ppl_ai, sends ready people toward the hall and puts a bubble above the
 * head. A coffie person's bubble shows how many coffie entries remain in ppl_control's shared
 * list, and its tk2dButtonParam targets this person.
 */
using UnityEngine;

public class ppl_ai_arrival : MonoBehaviour {

	[SerializeField]
	private GameObject coffeeGui;
	[SerializeField]
	private GameObject smileGui;
	private GameObject wishRender;

	private ppl_control.humanStates state;
	private ppl_control pC;

	private void Start () 
	{
		pC = GameObject.Find ("peopleControl").GetComponent<ppl_control>();

		state = pC.AddHumanWithState();
		this.gameObject.GetComponent<ppl_ai>().enabled = true;

		if(state == ppl_control.humanStates.ready)
		{
			ppl_ai tmp_ai = this.GetComponent<ppl_ai>();
			tmp_ai.PrepareToGoToHall();
		}

		ShowWish();


	}
	private void ShowWish()
	{
		if(state == ppl_control.humanStates.coffie)
		{
			wishRender = Instantiate(coffeeGui, Vector3.up*1.5f + transform.position, Quaternion.identity) as GameObject;
			wishRender.transform.parent = transform;

			tk2dTextMesh wish = wishRender.GetComponentInChildren<tk2dTextMesh>();
			wish.text = pC.GetWishElementCount(ppl_control.humanStates.coffie).ToString();

			tk2dButtonParam tk2d = wishRender.GetComponent<tk2dButtonParam>();
			tk2d.targetObject = transform.gameObject;



		}
		else if(state == ppl_control.humanStates.ready)
		{
			wishRender = Instantiate(smileGui, Vector3.up*1.5f + transform.position, Quaternion.identity) as GameObject;
			wishRender.transform.parent = transform;
		}
	}
	private void SwitchStateToReady()
	{
		// With no coffie entry left, the state stays coffie and only a warning is logged.
		if(pC.GetWishElementCount(this.state) == 0)
		{
			Debug.LogWarning("Buy a coffie!");
		}
		else
		{
			pC.DeleteWishElement(this.state);
			state = ppl_control.humanStates.ready;

			ppl_ai tmp_ai = this.GetComponent<ppl_ai>();
			tmp_ai.GoToHall();
			Destroy(wishRender);
			ShowWish();
			// One shared entry was just removed, so every other waiting person's bubble count is
			// rewritten.
			pC.UpdateAllWishes();
		}
	}
	
	public void UpdateWishCount()
	{
		if(state != ppl_control.humanStates.ready)
		{
			tk2dTextMesh wish = wishRender.GetComponentInChildren<tk2dTextMesh>();
			wish.text = pC.GetWishElementCount(ppl_control.humanStates.coffie).ToString();
		}
	}



}
