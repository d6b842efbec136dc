/*
 * Fills in a tk2d card face. Each setter writes a string to the text mesh or sprite on one of four
 * serialized child transforms, and ActivateCollider enables this object's BoxCollider.
 */
using UnityEngine;

public class CardControl : MonoBehaviour {

	[SerializeField]
	private Transform name;
	[SerializeField]
	private Transform position;
	[SerializeField]
	private Transform icon;
	[SerializeField]
	private Transform count;

	public void SetName(string tmpName){
		name.GetComponent<tk2dTextMesh> ().text = tmpName;
	}

	public void SetIcon(string tmpIcon){
		tk2dSprite sprite = icon.GetComponent<tk2dSprite> ();
		sprite.SetSprite (tmpIcon);
	}

	public void SetPosition(string tmpPos){
		position.GetComponent<tk2dTextMesh> ().text = tmpPos;
	}

	public void SetCount(string tmpCount){
		count.GetComponent<tk2dTextMesh> ().text = tmpCount;
	}

	public void ActivateCollider(){
		GetComponent<BoxCollider> ().enabled = true;
	}

}
