/*
 * Tiles the landscape prefab horizontally from a fixed start position, creating landscapeCount
 * copies spaced by the sprite's bounds width and parenting each one to this object.
 */
using UnityEngine;

public class LandscapeControl : MonoBehaviour {

	[SerializeField]
	private GameObject landScape;
	private GameObject landscapeRender;

	private Vector3 pos = new Vector3(-3f,-2.48f,1.8f);

	[SerializeField]
	private int landscapeCount;

	public void CreateLandscape () {
		//get size
		
		float tmpSize = landScape.GetComponent<tk2dSprite>().GetBounds().size.x;
		
		// With a width of 4 and a count of 3, the copies sit at x = -3, 1 and 5. A count of zero
		// or less creates none.
		for(int i = 0;i<landscapeCount;i++){

			landscapeRender = (GameObject)Instantiate(landScape,pos+new Vector3(tmpSize*i,0,0),Quaternion.identity);
			landscapeRender.transform.parent = gameObject.transform;
		}
	}

}
