/*
 * Picks a random sprite id from rangeStart up to, but excluding, rangeEnd.
 */
using UnityEngine;

public class ppl_generate_visual : MonoBehaviour 
{
	public int rangeStart, rangeEnd;
	void Start () 
	{
		tk2dSprite tmp = GetComponent<tk2dSprite>();
		tmp.SetSprite(Random.Range(rangeStart, rangeEnd));
	}
}
