/*
 * Builds a scrollable cargo list in rows of three slots and moves queued cargo from storage onto a
 * trip. SetGuiObj must run before ShowCargo, because each slot's text, icon and button come from
 * the user_resources component on the data object of the gui_manager behind guiObj. A slot with a
 * count shows that count, and when isFromShip is set it also becomes a SelectCargo button. A slot
 * with count -1 switches to a buy variant priced from the element. CargoComplecting empties
 * cargoToDelete into the trip whose slot ID matches the message handler's trip ID, then reports
 * how many items went.
 */
using System.Collections.Generic;
using UnityEngine;

public class gui_storage_scroll_control : tk2dUIBaseDemoController
{
	public bool				isFromShip;
	private GameObject 		guiObj;
	public tk2dUILayout 	prefabItem;
	public tk2dUILayout 	prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout 	lastListItem;
	private List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
	private controlScript	cS;
	private gui_message_hendler gMH;
	private storage_control sC;
	private int 			shipSpace;
	[SerializeField] private int 			usedSlots;
	[SerializeField] private bool 			isLoadOnShip;
	[SerializeField] private int[] 			acceptedTypes = new int[3]{-1,-1,-1};
	private List<int> 		usedCargoTypes = new List<int>();
	/// <summary>
	/// Cargo IDs queued for CargoComplecting, which moves each one into the matching trip and then
	/// clears the list.
	/// </summary>
	private List<int>		cargoToDelete = new List<int>();


	[SerializeField] private GameObject loadButton;
	[SerializeField] private GameObject totalSpace;
	[SerializeField] private GameObject nowSpaceTxt;
	[SerializeField] private GameObject closeButton;
	/// <summary>
	/// Starts at zero; isShipHasSpace compares it against shipSpace and SetFreeSpace shows it.
	/// </summary>
	private int nowSpace = 0;
	[SerializeField] private GameObject shipIcon;
	private int 			tripID;

	/// <summary>
	/// Deactivates every transform under contentRoot, the root included, whose name equals moudle,
	/// so an unused slot of a row is hidden instead of showing the prefab's defaults.
	/// </summary>
	void DisableListObject(Transform contentRoot, string moudle){
		var children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (var child in children)
		{
			if(child.gameObject.name == moudle) child.gameObject.SetActive (false);
		}
	}

	void CustomizeListObject(Transform contentRoot, elementSlot slot, string moudle){
		var shopControll = guiObj.GetComponent<gui_manager>().dataObj;
		// A count of -1 marks an element the player does not own, so the slot becomes a purchase
		// button instead of a stock display.
		if(slot.count != -1){
			var children = contentRoot.GetComponentsInChildren<Transform>();
			foreach (var child in children){
				if(child.gameObject.name == moudle){
					var children2 = child.GetComponentsInChildren<Transform>();
					foreach (var child2 in children2)
					{
						if(child2.gameObject.name == "count"){
							var titleText2 = child2.gameObject.GetComponent<tk2dTextMesh>();
							titleText2.text = slot.count.ToString();
						}
						if(child2.gameObject.name == "title"){
							var titleText3 = child2.gameObject.GetComponent<tk2dTextMesh>();
							titleText3.text = shopControll.GetComponent<user_resources>().GetElementByType(slot.type).GetName();
						}
						if(child2.gameObject.name == "item"){
							var spr = child2.gameObject.GetComponent<tk2dSprite>();
							spr.SetSprite(shopControll.GetComponent<user_resources>().GetElementByType(slot.type).GetIcon());
						}
						// GetComponentsInChildren includes the module object itself, so this name
						// check matches the module named moudle and wires that module's own
						// button; the message carries the element ID from user_resources.
						if(isFromShip){
							if(child2.gameObject.name == "moudle01"  || child2.gameObject.name == "moudle02" || child2.gameObject.name == "moudle03"){
								var button = child2.gameObject.GetComponent<tk2dButtonParam>();
								button.targetObject = child2.gameObject;
								button.messageName = "SelectCargo";
								button.param = shopControll.GetComponent<user_resources>().GetElementByType(slot.type).GetID();
								var cargoCntrol = child2.gameObject.GetComponent<gui_cargobutton_control>();
								cargoCntrol.targetObj = guiObj;
							}
						}
					}
				}
			}
		}
		else{
			Debug.Log("param == -1 so we need to buy element");
			// SwitchMoudle returns the object that takes the module's place, and everything below
			// is filled on that object; its count text shows the element price, not a quantity.
			var btn = contentRoot.gameObject.GetComponent<cargoPlashka_control>().SwitchMoudle(moudle);
			var children2 = btn.GetComponentsInChildren<Transform>();
			var elClass = shopControll.GetComponent<user_resources>().GetElementByType(slot.type);
			foreach (var child2 in children2)
			{
				if(child2.gameObject.name == "title"){
					var titleText = child2.gameObject.GetComponent<tk2dTextMesh>();
					titleText.text = elClass.GetName();
				}
				else if(child2.gameObject.name == "item"){
					var spr = child2.gameObject.GetComponent<tk2dSprite>();
					spr.SetSprite(elClass.GetIcon());
				}
				if(child2.gameObject.name == "count"){
					var count = child2.gameObject.GetComponent<tk2dTextMesh>();
					count.text = elClass.GetPrice().ToString();
				}
			}
			var cargoCntrl = btn.GetComponent<gui_cargobutton_control>();
			cargoCntrl.targetObj = guiObj;
			var butn = btn.GetComponent<tk2dButtonParam>();
			butn.targetObject = btn;
			butn.messageName = "BuyElementButton";
			butn.param = elClass.GetID();
			
		}

	}

	public void CustomizeListObjectOnShip()
	{
	}
	
	public void SetGuiObj(GameObject tmp_guiObj){
		guiObj = tmp_guiObj;
	}
	
	public void ShowCargo(List<elementSlot> cargo){

		float currentYPos = -0.2f;
		float stepY = 0.42f;

		// Each pass builds one row from up to three slots. With 7 slots, rows start at i = 0, 3
		// and 6, and the last row fills moudle01 and hides moudle02 and moudle03.
		for(int i = 0; i < cargo.Count; i+=3)
		{
			tk2dUILayout item = Object.Instantiate(prefabItem) as tk2dUILayout;
			item.transform.parent = manualScrollableArea.contentContainer.transform;
			item.transform.localPosition = new Vector3(0.45f, currentYPos, 0);
			DoSetActive(item.transform, true);

			CustomizeListObject(item.transform, cargo[i],"moudle01");
			
			if(i+1 < cargo.Count){
				CustomizeListObject(item.transform, cargo[i+1],"moudle02");
			}
			else DisableListObject(item.transform, "moudle02");

			if(i+2 < cargo.Count){
				CustomizeListObject(item.transform, cargo[i+2],"moudle03");
			}
			else DisableListObject(item.transform, "moudle03");
			currentYPos -= stepY;
			
			list_allPlanes.Add(item);
		}

		// The loop leaves currentYPos one step below the last row, so one step is added back. For
		// 7 slots the rows sit at -0.2, -0.62 and -1.04, which gives a content length of 1.04 +
		// 0.3 = 1.34; an empty list gives 0.22 + 0.3 = 0.52.
		currentYPos += stepY;
		manualScrollableArea.ContentLength = Mathf.Abs(currentYPos) + 0.3f;
	

	}
//receive int number of required slots, return count of needed prefabs
	int RoundUp(float tmp_param){
		Debug.LogWarning("in"+tmp_param);
		// Ceiling of tmp_param / 3 after truncating to int: 7 gives 7 % 3 = 1, so 7 / 3 = 2 is
		// raised to 3, while 6 gives exactly 2.
		int mod = (int)tmp_param % 3;
		Debug.LogWarning("% "+mod);
		if(mod == 0) return (int)tmp_param/3;
		else
		{
			int div = (int)tmp_param/3;
			div++;
			return div;
		}
	}

	void CheckCargo(){
	}

	public bool isShipHasSpace()
	{
		// The comparison is strict, so when nowSpace equals shipSpace the ship counts as full.
		if(nowSpace < shipSpace) return true;
		else return false;

	}

	public void LoadCargo(int a)
	{
		Debug.LogError("No code");
	}

	void CargoComplecting(){
		// The count is taken before the queue is cleared, so the message handler receives the
		// number of items moved.
		int i01 = cargoToDelete.Count;

		int loadingTripID = -1;
		// The loop does not stop at the first match, so if several upgrades share the trip's slot
		// ID, the last one is used.
		for(int i = 0; i < cS.list_cargoUpgrades.Count; i++){
			if(cS.list_cargoUpgrades[i].GetSlotID() == gMH.GetTripID()){
				loadingTripID = i;
			}
		}

		// With no matching trip, nothing is removed and the queue is kept for a later call.
		if(loadingTripID == -1){
			Debug.LogError("can't find a trip");
			return;
		}

		ppl_spawner anim = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();

		// For each cargo ID, the icon goes to the People_Spawner animation before RemoveCargo
		// runs, and then the same ID is stored as temporary cargo on the trip; cS, gMH and sC must
		// be assigned before this runs.
		for(int i = 0; i < cargoToDelete.Count; i++){

			anim.SetCargoToDelete(sC.GetGlobalItemIcon(cargoToDelete[i]));
			sC.RemoveCargo(cargoToDelete[i]);
			cS.list_cargoUpgrades[loadingTripID].SetTmpCargo(cargoToDelete[i]);
		}
		cargoToDelete.Clear();
		gMH.CargoComplecting(i01);
	}

	public void SetFreeSpace(int space)
	{
		// Both labels are written here: nowSpace is shown as it stands, and the new capacity
		// becomes the limit that isShipHasSpace checks.
		totalSpace.GetComponent<tk2dTextMesh>().text = space.ToString();
		nowSpaceTxt.GetComponent<tk2dTextMesh>().text = nowSpace.ToString();
		shipSpace = space;
	}

	public void SetTripID(int tmp_tripID){
		tripID = tmp_tripID;
	}

	public void SetCloseButton(GameObject targetObj){
		var vS = closeButton.GetComponent<tk2dButtonParam>();
		vS.targetObject = targetObj;
		vS.messageName = "CloseSelectCargo";
		vS.priority = 3;

	}

	public void SetShipIcon(string shipName)
	{
		var vS = shipIcon.GetComponent<tk2dSprite>();
		vS.SetSprite(shipName);
	}
}
