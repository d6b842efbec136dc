/*
 * When level is 2, spawns the level02 prefab 1.35 units right of this object and parents it here;
 * any other level only logs a warning. SetOkButton retargets the ok button's tk2dButtonParam.
 */
using UnityEngine;

public class now_available : MonoBehaviour {

	[SerializeField]
	private GameObject level02;
	[SerializeField]
	private GameObject okButton;
public void ShowAvailable(int level)
	{
		if(level == 2)
		{
			GameObject clone = Instantiate(level02, transform.position + new Vector3(1.35f,0f,0f), Quaternion.identity) as GameObject;
			clone.transform.parent = this.gameObject.transform;
		}
		else
			Debug.LogWarning("No slots for level " + level);
	}
	public void SetOkButton(Transform tmpTr)
	{
		tk2dButtonParam tk2d = okButton.GetComponent<tk2dButtonParam>();
		tk2d.targetObject = tmpTr.gameObject;
	}
}
