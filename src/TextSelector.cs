using UnityEngine;

/// <summary>
/// Fills the sibling tk2dTextMesh with the localized text for key, as loadText does, but the key
/// can be set at run time and the langControl comes from the window's LangInit. If langControl has
/// not run SetLanguage yet, it retries once per frame until it has.
/// </summary>
public class TextSelector : MonoBehaviour {

	[SerializeField]
	private string key;
	private langControl lC;
	private bool reTry = false;

	/// <summary>
	/// langInit is the window render that carries the LangInit.
	/// </summary>
	public void SetLangInit(Transform langInit){
		this.lC = langInit.GetComponent<LangInit>().GetLangControl();
		SetText();
	}

	public void SetLangKey(string key){
		this.key = key;
		if(lC != null)
			SetText();
	}

	private void SetText(){
		if(lC.IsInitialized()){
			this.GetComponent<tk2dTextMesh>().text = lC.GetKeyValue(this.key);
			reTry = false;
		}
		else
			reTry = true;
	}

	private void Update(){
		if(reTry && lC.IsInitialized()){
			SetText();
		}
	}
}
