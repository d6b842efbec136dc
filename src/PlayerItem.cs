/*
 * Pairs a Player record with the GameObject that draws it, as MatchControl stores them.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour {

	Player logic;
	GameObject render;

	public PlayerItem (Player logic, GameObject render) {
		this.logic = logic;
		this.render = render;
	}

	public Player GetPlayer() {
		return logic;
	}

	public GameObject GetRender() {
		return render;
	}
}
