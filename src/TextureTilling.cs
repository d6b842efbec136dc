/*
 * Scrolls the renderer's main texture each frame in a direction set by horizontal and vertical.
 */
using UnityEngine;

public class TextureTilling : MonoBehaviour {

	float moveTexture;
	public float speed = 0.0001f;
	public float vertical;
	public float horizontal;
	private landscapeControl landGenerate;
	
	
	void Start () {
		landGenerate = transform.parent.GetComponent<landscapeControl>();
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows 0.01 per second; horizontal 2 moves it 0.02 per second.
		moveTexture+=Time.deltaTime*0.01f;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(moveTexture*horizontal,moveTexture*vertical );	
	}
}
