/*
 * Shows queued result and info messages one at a time. AddMessage only appends a type to
 * messagesList. CreateMessage shows the head entry without removing it. CloseCurMessage later
 * collects the award for wins and draws, destroys the current render, removes the head and shows
 * the next entry if there is one. ShowMessage reports the window as opened to gui_manager, builds
 * the prefab for the given type and fills up to three award slots from UserAward. The fullscreen
 * init scene is kept in its own field, apart from the other message renders.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessagesControl : MonoBehaviour {
	
	public enum messageTypes{initScene,infoWindow,matchFailed,matchDraw,matchWinned}

	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private Transform awardControl;
	
	[SerializeField]
	private GameObject initScene;

	[SerializeField]
	private GameObject matchFailed;
	
	[SerializeField]
	private GameObject matchDraw;
	
	[SerializeField]
	private GameObject matchWinned;


	private GameObject messageRender;
	/// <summary>
	/// Only initScene uses this field; the other built types use messageRender, and CloseMessage
	/// picks which one to destroy by type.
	/// </summary>
	private GameObject fullscreenMessage;

	/// <summary>
	/// Queue of message types in arrival order; index 0 is the message that was last shown and not
	/// yet closed.
	/// </summary>
	private List<messageTypes> messagesList = new List<messageTypes>();

	private Vector3 renderPos = new Vector3(0,0,1);

	/// <summary>
	/// Win and draw windows share this offset, while failures use renderFailPos, shifted by 0.5 on
	/// x.
	/// </summary>
	private Vector3 renderWinPos = new Vector3(3,0,5);
	private Vector3 renderFailPos = new Vector3(3.5f,0,5);

	public void ShowMessage(messageTypes messageType){
		gui_manager guiControl = transform.parent.GetComponent<gui_manager>(); 
		guiControl.WindowOpened(gui_manager.windowTypes.message);
		guiControl.BlockCamera(true);
		guiControl.IncreasePriority();
		switch(messageType){
			case messageTypes.initScene:
				fullscreenMessage = (GameObject)GameObject.Instantiate(initScene, guiControl.GetCameraPos()+renderPos, Quaternion.identity);
				fullscreenMessage.transform.parent = gameObject.transform;
			break;		
			case messageTypes.matchWinned:
				messageRender = (GameObject)GameObject.Instantiate(matchWinned, guiControl.GetCameraPos()+renderWinPos, Quaternion.identity);
				messageRender.transform.parent = gameObject.transform;

				messageRender.GetComponent<LangInit>().SetLangControl(guiControl.GetLangControl());

				UserAward userAward = dataObj.GetComponentInChildren<UserAward>(); 
				List<Resource> messageAward = userAward.GetAward();

				// Slots award1 to award3 show the first three resources in order. A slot whose
				// index lies past the end of the award list is hidden, so with two resources only
				// award3 is deactivated.
				foreach(Transform curChild in messageRender.GetComponentsInChildren<Transform>()){

					if(curChild.name == "close"){
						tk2dButtonParam button = curChild.GetComponent<tk2dButtonParam>();
						button.targetObject = gameObject;
						button.messageName = "CloseCurMessage";
					}else if(curChild.name == "award1"){
						if(messageAward.Count > 0){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward[0]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}else if(curChild.name == "award2"){
						if(messageAward.Count > 1){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward[1]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}else if(curChild.name == "award3"){
						if(messageAward.Count > 2){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward[2]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}
				}
			break;

			case messageTypes.matchDraw:
				messageRender = (GameObject)GameObject.Instantiate(matchDraw, guiControl.GetCameraPos()+renderWinPos, Quaternion.identity);
				messageRender.transform.parent = gameObject.transform;
				
				UserAward userAward2 = dataObj.GetComponentInChildren<UserAward>(); 
				List<Resource> messageAward2 = userAward2.GetAward();
				
				foreach(Transform curChild in messageRender.GetComponentsInChildren<Transform>()){
					
					if(curChild.name == "close"){
						tk2dButtonParam button = curChild.GetComponent<tk2dButtonParam>();
						button.targetObject = gameObject;
						button.messageName = "CloseCurMessage";
					}else if(curChild.name == "award1"){
						if(messageAward2.Count > 0){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward2[0]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}else if(curChild.name == "award2"){
						if(messageAward2.Count > 1){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward2[1]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}else if(curChild.name == "award3"){
						if(messageAward2.Count > 2){
							ItemViewControl infoItem = curChild.GetComponent<ItemViewControl>();
							infoItem.SetItemView(messageAward2[2]);
						}else{
							curChild.gameObject.SetActive(false);
						}
					}
				}
			break;

			case messageTypes.matchFailed:
				messageRender = (GameObject)GameObject.Instantiate(matchFailed, guiControl.GetCameraPos()+renderFailPos, Quaternion.identity);
				messageRender.transform.parent = gameObject.transform;
				
				messageRender.GetComponent<LangInit>().SetLangControl(guiControl.GetLangControl());
				
				foreach(Transform curChild in messageRender.GetComponentsInChildren<Transform>()){
					
					if(curChild.name == "close"){
						tk2dButtonParam button = curChild.GetComponent<tk2dButtonParam>();
						button.targetObject = gameObject;
						button.messageName = "CloseCurMessage";
					}

				}
			break;
		}

	}


	/// <summary>
	/// Reads messagesList[0], so the queue must be non-empty; on an empty list the indexer throws
	/// ArgumentOutOfRangeException. Only draws and wins collect an award, matching the types whose
	/// windows list one.
	/// </summary>
	public void CloseCurMessage(){
		AwardControl userAward = awardControl.GetComponent<AwardControl>(); 
		switch(messagesList[0]){
			case messageTypes.matchDraw:
				userAward.CollectAward();
			break;
			case messageTypes.matchWinned:
				userAward.CollectAward();
			break;

		}

		// The head's type is passed before RemoveAt, so CloseMessage can choose between
		// fullscreenMessage and messageRender.
		CloseMessage(messagesList[0]);	
			
		messagesList.RemoveAt(0);
		if(messagesList.Count > 0){
			// The next queued message is shown at once, so several queued results appear one after
			// another as each is closed.
			CreateMessage();
		}
	}

	public void CloseMessage(messageTypes messageType){
		gui_manager guiControl = transform.parent.GetComponent<gui_manager>(); 
		guiControl.WindowClosed(gui_manager.windowTypes.message);
		switch(messageType){
			case messageTypes.initScene:
				Destroy(fullscreenMessage);
			break;
			default:
				Destroy(messageRender);
			break;
		}
	}

	/// <summary>
	/// Shows the head of the queue without dequeuing it; with an empty queue it only logs.
	/// </summary>
	public void CreateMessage(){
		Debug.Log("Messages "+messagesList.Count);
		if(messagesList.Count > 0){
			Debug.Log("Messages2 "+messagesList[0]);

			ShowMessage(messagesList[0]);

			Debug.Log("Messages End "+messagesList.Count);
		}
	}

	//queues
	public void AddMessage(messageTypes messageType){
		messagesList.Add(messageType);
	}


}
