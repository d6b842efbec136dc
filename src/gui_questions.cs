/*
 * Creates a question pop-up at the camera position. For areYouSure it also raises the gui_manager
 * priority and locks the camera.
 */
using UnityEngine;

public class gui_questions : MonoBehaviour {

    public enum questionType { areYouSure, none};

    [SerializeField]
    private GameObject areYouSure = null;
    private GameObject questionRender = null;

    /// <summary>
    /// questionType.none matches no case and does nothing.
    /// </summary>
    public void CreateQuestion(questionType type) {
        switch (type) {
            case questionType.areYouSure:
                gui_manager guiControl = GetComponent<gui_manager>();
                guiControl.IncreasePriority();
                guiControl.BlockCamera(true);

                questionRender = Instantiate(areYouSure, guiControl.GetCameraPos(), Quaternion.identity);
                break;
        }
    }
}
