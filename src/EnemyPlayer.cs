/*
 * Stores an enemy player's field position slot, given to the constructor and read back unchanged
 * by GetFieldPosition.
 */
using UnityEngine;

public class EnemyPlayer : MonoBehaviour {

	private EnemyPlayer.fieldPositions fieldPosition;	

	public enum fieldPositions
	{
		atk0,
		atk1,
		mid0,
		mid1,
		mid2,
		mid3,
		def0,
		def1,
		def2,
		def3,
		gk0,
		noPos
	}

	public EnemyPlayer (EnemyPlayer.fieldPositions pos)
	{
		fieldPosition = pos;
	}

	public EnemyPlayer.fieldPositions GetFieldPosition()
	{
		return fieldPosition;
	}
}
