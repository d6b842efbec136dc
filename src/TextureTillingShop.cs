/*
 * Scrolls the renderer's main texture along horizontal and vertical, with the offset growing 0.01
 * per second before scaling.
 */
using UnityEngine;

public class TextureTillingShop : MonoBehaviour {

	float moveTexture;
	public float speed = 0.0001f;
	public float vertical;
	public float horizontal;

	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		moveTexture+=Time.deltaTime*0.01f;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(moveTexture*horizontal,moveTexture*vertical );	
	}
}
