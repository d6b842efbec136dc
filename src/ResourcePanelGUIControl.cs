/*
 * Builds the top resource bar and keeps its numbers current. CreateResourcePanel spawns the bar
 * prefab in front of the camera, points its two purchase buttons at the real-shop GUI, then fills
 * the bar. UpdateResourcePanel reads gold, popularity, crates, premium and team rating from the
 * data object and pushes each one into the bar's ResourcePanelControl. UpdateResourcePanel relies
 * on the instance stored by CreateResourcePanel, so CreateResourcePanel must run first.
 */
using UnityEngine;

public class ResourcePanelGUIControl : MonoBehaviour
{
	[SerializeField]
	private GameObject upPanel;
	
	/// <summary>
	/// Holds the spawned bar instance; it stays null until CreateResourcePanel runs, and
	/// UpdateResourcePanel dereferences it.
	/// </summary>
	private GameObject upPanelRender;
	
	public void CreateResourcePanel()
	{
		gui_manager gManager = transform.parent.GetComponent<gui_manager>();
		
		upPanelRender = (GameObject)Instantiate(upPanel, new Vector3(0, 0, 5) + gManager.GetCameraPos(), Quaternion.identity);
        // Parenting the bar to the camera object keeps it at its 5-unit offset as the camera
        // moves.
        upPanelRender.transform.parent = gManager.GetCameraObj().transform;

		// The result includes the root; buttons are found by exact child name, so renaming
		// "AddPremium" or "AddCoins" in the prefab leaves them unwired.
		Transform [] all = upPanelRender.GetComponentsInChildren<Transform>();

		foreach (Transform i in all)
		{
			if(i.name == "AddPremium")
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();

				button.messageName = "AddPremium";

				button.targetObject = transform.parent.GetComponentInChildren<RealShopGuiControl>().gameObject;
			}

			if(i.name == "AddCoins")
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();
				
				button.messageName = "AddCoins";
				
				button.targetObject = transform.parent.GetComponentInChildren<RealShopGuiControl>().gameObject;
			}
		}

		UpdateResourcePanel ();
	}

	public void UpdateResourcePanel()
	{
		Users_resources allResources = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<Users_resources>();
		UsersTeam team = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UsersTeam>();

		upPanelRender.GetComponent<ResourcePanelControl>().UpdateResource(Resource.resourcesTypes.gold, allResources.GetResourceValue(Resource.resourcesTypes.gold));
		upPanelRender.GetComponent<ResourcePanelControl>().UpdateResource(Resource.resourcesTypes.popularity, allResources.GetResourceValue(Resource.resourcesTypes.popularity));
		upPanelRender.GetComponent<ResourcePanelControl>().UpdateResource(Resource.resourcesTypes.crates, allResources.GetResourceValue(Resource.resourcesTypes.crates));
		upPanelRender.GetComponent<ResourcePanelControl>().UpdateResource(Resource.resourcesTypes.premium, allResources.GetResourceValue(Resource.resourcesTypes.premium));
		upPanelRender.GetComponent<ResourcePanelControl>().UpdateResource(Resource.resourcesTypes.teamRating, team.GetRating());
	}
}
