/*
 * Swaps between a static window and a ready window, switching to ready when TaskManager reports a
 * completed task.
 */
using UnityEngine;

public class gui_quest_control : MonoBehaviour {

    [SerializeField]
    private GameObject staticWindow = null;
    [SerializeField]
    private GameObject readyWindow = null;

    public gui_quest_control()
    {
    }

    public void SetReady(bool status)
    {
        staticWindow.SetActive(!status);
        
        readyWindow.SetActive(status);
    }

    public void taskCompleted(uint id)
    {
        SetReady(true);
    }
    
    // Use this for initialization
	void Start () {
        // Registers taskCompleted as the completion listener. The task id is ignored, so any
        // completed task shows the ready window.
        TaskManager.getInstance().setOnTaskCompleteEvent(new BaseTask.TaskCompleteListener(taskCompleted));
	}
}
