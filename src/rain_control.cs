/*
 * Spawns a rain prefab at a random x between 1 and 12.5, at height 5, once more than 0.01 s has
 * built up. The spawn frame adds no time, so at 60 fps a drop appears every second frame.
 */
using UnityEngine;

public class rain_control : MonoBehaviour {

	[SerializeField]
	private GameObject rain;
	private float delta;

	void Update()
	{
		if(this.delta>0.01f)
		{
			GameObject tmpObj = Instantiate(this.rain, new Vector3(Random.Range(1f,12.5f), 5f,0f), Quaternion.identity)as GameObject;
			delta = 0f;
		}
		else
			this.delta += Time.deltaTime;

	}


	
}
