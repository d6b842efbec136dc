/*
 * Writes a resource value into the tk2d text mesh of the panel object that matches its type, one
 * serialized object per type.
 */
using UnityEngine;

public class ResourcePanelControl : MonoBehaviour
{
	[SerializeField] GameObject gold;
	[SerializeField] GameObject popularity;
	[SerializeField] GameObject crates;
	[SerializeField] GameObject premium;
	[SerializeField] GameObject teamRating;

	public void Up()
	{
	}
	
	public void UpdateResource(Resource.resourcesTypes type, int value)
	{
		GameObject outObject;
		switch(type)
		{
			case Resource.resourcesTypes.gold :
			{	outObject = gold;
				break;}
			case Resource.resourcesTypes.popularity :
			{	outObject = popularity;
				break;}
			case Resource.resourcesTypes.crates :
			{	outObject = crates;
				break;}
			case Resource.resourcesTypes.premium :
			{	outObject = premium;
				break;}
			case Resource.resourcesTypes.teamRating :
			{	outObject = teamRating;
				break;}
			// An unknown type is logged and its value is written into the gold object.
			default:
				{	
				Debug.LogError("ERROR");
				outObject = gold;
				break;}
		}
		// Shown as a plain integer string, e.g. 1500 becomes "1500".
		outObject.GetComponent<tk2dTextMesh>().text = value.ToString();
	}
}
