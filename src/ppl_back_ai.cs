/*
 * Walks a returning character left off screen, then has the spawner create a replacement and
 * destroys itself.
 */
using UnityEngine;

public class ppl_back_ai : MonoBehaviour 
{
	private controlScript cS;

	private float speed = 1f;
	private int way = -1;

	private character_generator cG;

	void Start () 
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		// Rotation y 180 makes the local-space Translate calls below move the character left.
		transform.rotation = Quaternion.Euler(0,180, 0);

		cG = GetComponent<character_generator>();
		cG.fliped = true;
	}
	
	void Update () 
	{
		// Route: straight to x 0, diagonally down to -0.5, then straight to -10. Then a frame with
		// no movement picks way: 0 goes straight to -18, and 1 steps diagonally down to -11 and
		// then straight to -18.
		if(transform.position.x > 0){
			transform.Translate(Time.deltaTime * speed, 0,0);
		}else if(transform.position.x > -0.5f){
			transform.Translate(Time.deltaTime * speed / 2,Time.deltaTime * -1 * speed / 2, 0);
		}else if(transform.position.x > -10){
			transform.Translate(Time.deltaTime * speed, 0,0);
		}else if(way == -1){
			way = Random.Range(0,2);
		}else if(transform.position.x > -18 && way == 0){
			transform.Translate(Time.deltaTime * speed, 0, 0);
		}else if(transform.position.x > -11 && way == 1){
			transform.Translate(Time.deltaTime * speed / 2,Time.deltaTime * -1 * speed / 2, 0);
		}else if(transform.position.x > -18 && way == 1){
			transform.Translate(Time.deltaTime * speed, 0, 0);
		}else{
			// Needs an object named People_Spawner that has a ppl_spawner.
			ppl_spawner tmp_spawner = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
			tmp_spawner.SpawnBackHuman();
			Destroy(gameObject);
		}
	}
}
