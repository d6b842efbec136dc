using UnityEngine;

/// <summary>
/// Leaves the club home for another scene. The base is saved first: nothing else saves it before the
/// scene is replaced, and the home scene loads it back on return.
/// </summary>
public class SceneSelector : MonoBehaviour {

	public enum sceneTypes { matchScene }

	public void ChangeScene(sceneTypes type){
		switch(type){
		case sceneTypes.matchScene:
			transform.parent.GetComponentInChildren<SaveControl>().SaveMainData();
			Application.LoadLevel(1);
			break;
		}
	}
}
