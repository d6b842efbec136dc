/*
 * Renders a Resource as an icon plus a count label. The resource type picks a sprite name on the
 * icon's tk2dSprite, and the value is written to the count's tk2dTextMesh.
 */
using UnityEngine;

public class ItemViewControl : MonoBehaviour {
	
	
	[SerializeField]
	private Transform icon;
	[SerializeField]
	private Transform count;
	
	
	public void SetItemView(Resource tmpRes){
		
		tk2dSprite itemIcon = icon.GetComponent<tk2dSprite>();
		// A type not listed here leaves the icon's current sprite unchanged, but the count is
		// still updated.
		switch(tmpRes.GetResourceType()){
		case Resource.resourcesTypes.gold:
			itemIcon.SetSprite("gold");
			break;
		case Resource.resourcesTypes.premium:
			itemIcon.SetSprite("volute_2");
			break;

		case Resource.resourcesTypes.cards:
			itemIcon.SetSprite("card");
			break;
		case Resource.resourcesTypes.crates:
			itemIcon.SetSprite("res_1");
			break;
		case Resource.resourcesTypes.popularity:
			itemIcon.SetSprite("volute_1");
			break;
			
		default:
			break;
		}
		
		tk2dTextMesh costLabel = count.GetComponent<tk2dTextMesh>();
		costLabel.text = tmpRes.GetValue().ToString();
		
	}

	
}
