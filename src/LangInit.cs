/*
 * Stores a langControl reference through SetLangControl and returns it unchanged from
 * GetLangControl.
 */
using UnityEngine;

public class LangInit : MonoBehaviour {

	private langControl lC;

	public void SetLangControl(langControl lC){
		this.lC = lC;
	}

	public langControl GetLangControl(){
		return lC;
	}
}
