/*
 * Refreshes the resource labels every frame from the controlScript on "_Control". It matches child
 * objects by name (coins, bux, level, oil, cargo, rep) and writes their values into tk2d text
 * meshes. When oil reaches zero it hides the oil label and shows a countdown timer instead, and
 * once oil is above zero again it swaps them back.
 */
using UnityEngine;

public class gui_actual_res : MonoBehaviour {

	// Use this for initialization
	controlScript cS;
	[SerializeField] private GameObject oilTimer;
	[SerializeField] private GameObject oil;
	bool isOilTimer = false;

	void Start () {
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only active children come back, so once the oil label is hidden it is skipped here and
		// is restored through the serialized oil field below.
		Transform[] trsForms = transform.GetComponentsInChildren<Transform>();
		foreach (Transform trs in trsForms)
		{
			if (trs.gameObject.name == "coins")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.CheckCoins().ToString();
			}
			if (trs.gameObject.name == "bux")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.res_bux.ToString();
			}
			if (trs.gameObject.name == "level")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.res_level.ToString();
			}
			if (trs.gameObject.name == "oil")
			{
				if (cS.CheckOil() <= 0){
					control_time ctrlTime = GameObject.Find("_Control").GetComponent<control_time>();
					trs.gameObject.SetActive(false);
					oilTimer.gameObject.SetActive(true);
					timer_sailTS ts = oilTimer.GetComponent<timer_sailTS>();
					// The timer starts from the value GetTimerValue returns for 500, plus one.
					ts.defaultSecs = ctrlTime.GetTimerValue(500) + 1;
					isOilTimer = true;
				}
				else{
					tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
					txm.text = cS.CheckOil().ToString();
				}
			}
			if (trs.gameObject.name == "cargo")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.res_cargo.ToString();
			}
			if (trs.gameObject.name == "rep")
			{
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.CheckRep().ToString();
			}
		}
		if (isOilTimer && cS.CheckOil() > 0){
			oilTimer.SetActive(false);
			oil.SetActive(true);
			tk2dTextMesh txm = oil.GetComponent<tk2dTextMesh>();
			txm.text = cS.CheckOil().ToString();
		}
	}
}
