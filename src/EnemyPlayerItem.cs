/*
 * Pairs an EnemyPlayer's logic with its GameObject render; the constructor sets both, and the
 * getters only read them.
 */
using UnityEngine;

public class EnemyPlayerItem : MonoBehaviour {

	private EnemyPlayer logic;
	private GameObject render;

	public EnemyPlayerItem (EnemyPlayer logic, GameObject render)
	{
		this.logic = logic;
		this.render = render;
	}

	public EnemyPlayer GetPlayer()
	{
		return logic;
	}

	public GameObject GetRender()
	{
		return render;
	}
}
