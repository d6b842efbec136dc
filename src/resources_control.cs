/*
 * Applies resource changes to the user_resources on the data object. It then copies gold, premium
 * and reputation into the text meshes named coins, bux and rep under the resource panel.
 */
using UnityEngine;

public class resources_control : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	[SerializeField]
	private GameObject resourcePanel;
	
	void Start()
	{
		UpdatePanel();
	}
	public void AddResource(user_resources.resTypes resType, int value)
	{
		Debug.Log("res " + value + resType.ToString());
		user_resources ur = dataObj.GetComponent<user_resources>();
		// premium, gold and exp are overwritten with value, while reputation is added to. With
		// gold at 100, AddResource(gold, 20) leaves 20, but reputation 5 plus 20 gives 25.
		switch(resType)
		{
		case user_resources.resTypes.premium:
			ur.res_premium_access = value;
			break;
		case user_resources.resTypes.gold:
			ur.res_gold_access = value;
			break;
		case user_resources.resTypes.exp:
			ur.res_exp_access = value;
			break;
		case user_resources.resTypes.reputation:
			ur.reputation += value;
			break;
			
		default:
			Debug.LogError("No code for type " + resType.ToString());
			break;
		}
		UpdatePanel();
	}
	private void UpdatePanel()
	{
		// GetComponentsInChildren includes the panel itself and skips inactive children, so a
		// hidden coins label is not updated.
		Transform[] allChildren = resourcePanel.GetComponentsInChildren<Transform>();
		foreach (Transform child in allChildren) 
		{
			if(child.gameObject.name == "coins")
			{
				tk2dTextMesh mesh = child.GetComponent<tk2dTextMesh>();
				mesh.text = dataObj.GetComponent<user_resources>().res_gold_access.ToString();
			}
			if(child.gameObject.name == "bux")
			{
				tk2dTextMesh mesh = child.GetComponent<tk2dTextMesh>();
				mesh.text = dataObj.GetComponent<user_resources>().res_premium_access.ToString();
			}
			if(child.gameObject.name == "rep")
			{
				tk2dTextMesh mesh = child.GetComponent<tk2dTextMesh>();
				mesh.text = dataObj.GetComponent<user_resources>().reputation.ToString();
			}
		}
	}
}
