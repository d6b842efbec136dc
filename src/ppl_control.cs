/*
 * Shared registry for people. It shows the current and maximum counts in two tk2d text meshes,
 * hands out random starting states under consecutive uids, keeps a shared list of wish elements
 * that waiting people use up, and queues people parked in the buffer zone. Start puts two coffie
 * entries in the wish list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ppl_control : MonoBehaviour 
{
	[SerializeField]
	private GameObject gui_people_max;
	[SerializeField]
	private GameObject gui_people_now;
	[SerializeField]
	private GameObject buffer_zone;

	private int people_max = 15;
	private int people_now;
	private controlScript cS;
	private int last_uid = 0;

	private List<GameObject> list_ppl_in_hall = new List<GameObject>();
	private List<humanStates> list_wish_elements = new List<humanStates>();

	public Dictionary <int, humanStates> dict_ppl_uid_state = new Dictionary<int, humanStates> ();

	public enum humanStates
	{
		ready,
		coffie
	}

	// Use this for initialization
	void Start () 
	{
		cS = GameObject.Find ("_Control").GetComponent<controlScript>();

		UpdatePeopleGui();
		AddWishElement(humanStates.coffie);
		AddWishElement(humanStates.coffie);
	}
	public humanStates AddHumanWithState()
	{
		humanStates newHumanState = GenerateHumanState();
		dict_ppl_uid_state.Add(last_uid, newHumanState);
		last_uid ++;
		UpdatePeopleGui();

		return newHumanState;

	}
	/// <summary>
	/// Below level 30, Random.Range(0, 100) gives 0 to 99, and 51 to 99 give coffie, so 49 in 100
	/// people want coffee. From level 30 on, everyone arrives ready.
	/// </summary>
	public humanStates GenerateHumanState()
	{
		int currentLevel = cS.GetLevel ();
		if(currentLevel < 30)
		{
			int rand = Random.Range(0, 100);
			if(rand > 50)
				return humanStates.coffie;
			else
				return humanStates.ready;
		}
		else
			return humanStates.ready;
	}
	private void UpdatePeopleGui()
	{
		gui_people_now.GetComponent<tk2dTextMesh>().text = people_now.ToString ();
		gui_people_max.GetComponent<tk2dTextMesh>().text = people_max.ToString ();
	}
	
	public void UpdateAllWishes()
	{
		Transform[] allChildren = GetComponentsInChildren<Transform>();
		foreach (Transform child in allChildren) 
		{
			// Instantiated prefabs get a (Clone) suffix, so only spawned people with exactly this
			// name are refreshed. Each of them must carry ppl_ai_arrival.
			if(child.gameObject.name == "char_men_basic(Clone)")
			{
				child.gameObject.GetComponent<ppl_ai_arrival>().UpdateWishCount();
			}
			
		}
	}
	public void AddWishElement(humanStates element)
	{
		this.list_wish_elements.Add(element);
	}
	public void DeleteWishElement(humanStates element)
	{
		// List.Remove drops only the first matching entry and does nothing when none is left.
		this.list_wish_elements.Remove(element);
	}
	public int GetWishElementCount(humanStates element)
	{
		int result = 0;
		for(int i=0;i<list_wish_elements.Count;i++)
		{
			if(element == list_wish_elements[i])
				result ++;
		}
		return result;
	}
	public void IncreasePPlCount()
	{
		people_now++;
		UpdatePeopleGui();
	}
	public void MoveToBufferZone(GameObject tmp_obj)
	{
		tmp_obj.transform.parent = this.buffer_zone.transform;
		list_ppl_in_hall.Add(tmp_obj);
	}
	/// <summary>
	/// Returns the people_now counter, which IncreasePPlCount raises and GetHumanFromBufferZone
	/// lowers; it is not the size of the buffer list.
	/// </summary>
	public int GetPPlInHallCount()
	{
		return this.people_now;
	}
	public GameObject GetHumanFromBufferZone()
	{
		// Takes the oldest parked person, first in first out. The list must not be empty, because
		// index 0 of an empty List throws ArgumentOutOfRangeException.
		GameObject tmpObj = this.list_ppl_in_hall[0];
		list_ppl_in_hall.RemoveAt(0);
		this.people_now --;
		UpdatePeopleGui();
		if(tmpObj == null)
			Debug.LogError("list is empty");
		return tmpObj;
	}
}
