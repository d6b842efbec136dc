/*
 * Scrolls the renderer's main texture along horizontal and vertical; offset grows 0.01 per second
 * before scaling.
 */
using UnityEngine;

public class TextureTillingSpr : MonoBehaviour {

	float moveTexture;
	public float speed = 0.0001f;
	public float vertical;
	public float horizontal;
	private tk2dSlicedSprite sS;
	
	void Start () {
		// The sliced sprite is looked up on this same object.
		sS = GetComponent<tk2dSlicedSprite>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		moveTexture+=Time.deltaTime*0.01f;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(moveTexture*horizontal,moveTexture*vertical );	
	}
}
