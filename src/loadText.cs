/*
 * Fills this object's tk2d text mesh with the localized string for its key, taken from the
 * langControl on languageControl. If that is not yet initialized at Start, Update retries each
 * frame until it is, then stops.
 */
using UnityEngine;

public class loadText : MonoBehaviour {

	[SerializeField]
	private string key;
	private langControl lC;
	private bool reTry = false;
	private void Start () 
	{
		this.lC = GameObject.Find ("languageControl").GetComponent<langControl>();
		if(lC.IsInitialized())
		{
			tk2dTextMesh tmpMesh = this.GetComponent<tk2dTextMesh>();
			tmpMesh.text = lC.GetKeyValue(this.key);
		}
		else
			reTry = true;
	}
	private void Update()
	{
		if(reTry && lC.IsInitialized())
		{
			tk2dTextMesh tmpMesh = this.GetComponent<tk2dTextMesh>();
			tmpMesh.text = lC.GetKeyValue(this.key);
			reTry = false;
			Debug.LogWarning("Text setted from update");
		}
	}
}
