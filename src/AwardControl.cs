/*
 * Fills and pays out the pending reward list held in UserAward. SetMatchAward adds the match's
 * award entries, and SetStandartAward adds a flat 500 gold. CollectAward passes each pending
 * resource to ResourcesControl.TryAddResources and then empties UserAward.
 */
using System.Collections.Generic;
using UnityEngine;

public class AwardControl : MonoBehaviour {


	[SerializeField]
	private Transform dataObj;

	public void SetMatchAward(int matchID){
		UserAward userAward = dataObj.GetComponentInChildren<UserAward> ();
		UsersMatches usersMatches = dataObj.GetComponentInChildren<UsersMatches> ();
		Match match = usersMatches.GetMatchByID (matchID);
		Users_resources users_resources = dataObj.GetComponentInChildren<Users_resources> ();

		// The player's popularity value, not the team rating, is passed to the match's award
		// calculation.
		int rating = users_resources.GetResourceValue(Resource.resourcesTypes.popularity);

		List<Resource> resources = match.GetMatchAward (rating);
		foreach (Resource res in resources) {
			userAward.AddAward (res);
		}

	}
	public void SetStandartAward(){
		Resource resource = new Resource (Resource.resourcesTypes.gold, 500);
		UserAward userAward = dataObj.GetComponentInChildren<UserAward> ();
		userAward.AddAward (resource);
	}


	public void CollectAward(){

		Users_resources users_resources = dataObj.GetComponentInChildren<Users_resources> ();
		UserAward userAward = dataObj.GetComponentInChildren<UserAward> ();
		foreach (Resource res in userAward.GetAward()) {
			ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl> ();
			resourcesControl.TryAddResources (res.GetResourceType (), res.GetValue ());
		}
		// The list is cleared only after every entry has been handed on, whatever TryAddResources
		// does with each one.
		userAward.ClearAward ();
	}



}
