using UnityEngine;

/// <summary>
/// At Start, writes its own y position, truncated to int, into a child button param. SpawnHelper
/// asks ppl_spawner to spawn a helper at its position.
/// </summary>
public class trash_control : MonoBehaviour {
	public GameObject targetObj;

	private void Start () {
		tk2dButtonParam tmp_btn_param = this.gameObject.GetComponentInChildren<tk2dButtonParam>();
		tmp_btn_param.param = (int)this.gameObject.transform.position.y;
	}

	public void SpawnHelper(){
		ppl_spawner tmp_target = targetObj.GetComponent<ppl_spawner>();
		tmp_target.SpawnHelper(this.transform.position, this.gameObject);
	}
}
