/*
 * Shows or hides, as one group, the energy and level elements, their icons and the backdrop of a
 * player's plate. TeamSelectorGUI hides them for slots whose player ID is -1.
 */
using UnityEngine;

public class TeamPlayerViewControl : MonoBehaviour {

	[SerializeField] private Transform en;
	[SerializeField] private Transform enIcon;
	[SerializeField] private Transform level;
	[SerializeField] private Transform levIcon;
	[SerializeField] private Transform back;

	public void Show(bool status)
	{
		en.gameObject.SetActive(status);
		enIcon.gameObject.SetActive(status);
		level.gameObject.SetActive(status);
		levIcon.gameObject.SetActive(status);
		back.gameObject.SetActive(status);
	}

}
