/*
 * Dresses a human object by picking a random index for head, hair, body and legs. It sets the
 * matching named child sprites to names such as "hair5" and returns the four indices as a key with
 * two digits per part. The upper bounds are copied into the max_ fields on each call, from the
 * boy_ counts when the type is male.
 */
using UnityEngine;

public class human_visual_generate : MonoBehaviour {

	/// <summary>
	/// Exclusive upper bounds for the four random picks, set at the start of SetHumanVisual.
	/// </summary>
	private int max_heads,max_hairs,max_body,max_legs;
	[SerializeField] private int boy_heads=3, boy_hairs=9, boy_body=7, boy_legs=4;
	[SerializeField] private int girl_heads=2, girl_hairs=7, girl_body=5, girl_legs=4;
	
	enum partTypes    
	{
		head,
		hair,
		body,
		legs
	}
	
	/// <summary>
	/// All four parts get the same sorting order, 200.
	/// </summary>
	private int defaultSortingOrder=200;

	public string SetHumanVisual(humanClass.humanTypes type,GameObject humanObj){
		string keyCode=string.Empty;

		if (type==humanClass.humanTypes.male){
			max_heads=boy_heads;
			max_hairs=boy_hairs;
			max_body=boy_body;
			max_legs=boy_legs;
		}
		
		// Unity's integer Random.Range excludes its maximum, so with boy_heads 3 the head index is
		// 0, 1 or 2.
		int hd=Random.Range(0,max_heads);
		keyCode=AddKeyCode(keyCode,hd);
		int ht=Random.Range(0,max_hairs);
		keyCode=AddKeyCode(keyCode,ht);
		int bd=Random.Range(0,max_body);
		keyCode=AddKeyCode(keyCode,bd);
		int lg=Random.Range(0,max_legs);
		keyCode=AddKeyCode(keyCode,lg);
		
		// Only children named exactly "head", "hair", "body" or "legs" are changed.
		Component[] comps=humanObj.GetComponentsInChildren<Transform>();
		foreach (Transform child in comps) {
			if (child.gameObject.name == "head") {
				tk2dSprite sprite = child.GetComponent<tk2dSprite> ();
				sprite.SetSprite(GetSpriteName(partTypes.head,hd));
				sprite.SortingOrder=defaultSortingOrder;
			} else if (child.gameObject.name == "hair") {
				tk2dSprite sprite = child.GetComponent<tk2dSprite> ();
				sprite.SetSprite(GetSpriteName(partTypes.hair,ht));
				sprite.SortingOrder=defaultSortingOrder;
			} else if (child.gameObject.name == "body") {
				tk2dSprite sprite = child.GetComponent<tk2dSprite> ();
				sprite.SetSprite(GetSpriteName(partTypes.body,bd));
				sprite.SortingOrder=defaultSortingOrder;
			} else if (child.gameObject.name == "legs") {
				tk2dSprite sprite = child.GetComponent<tk2dSprite> ();
				sprite.SetSprite(GetSpriteName(partTypes.legs,lg));
				sprite.SortingOrder=defaultSortingOrder;
			}
		}
		Debug.Log("Char keyCode is"+keyCode);
		return (keyCode);
	}
	
	/// <summary>
	/// Appends the index without padding: hair with 5 gives "hair5".
	/// </summary>
	private string GetSpriteName(partTypes type, int num){
		string name;
		
		if (type==partTypes.head){
			name="head";
		}else if (type==partTypes.hair){
			name="hair";
		}else if (type==partTypes.body){
			name="body";
		}else if (type==partTypes.legs){
			name="legs";
		}else{
			name=string.Empty;
		}
		name+=num.ToString();
		return name;
	}

	/// <summary>
	/// Pads codes below 10 to two digits: head 2, hair 5, body 0, legs 3 give "02050003".
	/// </summary>
	private string AddKeyCode(string keyCode,int code){
		if (code<10){keyCode+="0";}
		keyCode+=code.ToString();
		return keyCode;
	}
}
