/*
 * Displays pop-up messages at the camera position and tracks one instance in messageRender. For
 * tripUpgraded it raises the gui_manager priority, locks the camera, points the close button at
 * this object and sets the trip icon. CloseMessage destroys the pop-up and undoes the priority and
 * camera lock.
 */
using UnityEngine;

public class gui_info_messages : MonoBehaviour
{

    public enum messageTypes { tripUpgraded, baseInfo};

    [SerializeField]
    private GameObject tripUpgraded = null;

    private GameObject messageRender = null;

	public void ShowMessage(messageTypes type, int param)
    {
        switch (type) {
            case messageTypes.tripUpgraded:
                gui_manager guiControl = GetComponent<gui_manager>();
                guiControl.IncreasePriority();
                guiControl.BlockCamera(true);

                messageRender = Instantiate(tripUpgraded, guiControl.GetCameraPos(), Quaternion.identity);
                Transform[] allChildren = messageRender.GetComponentsInChildren<Transform>();

                foreach (var child in allChildren)
                {
                    if (child.gameObject.name == "close")
                    {
                        tk2dButtonParam closeButton = child.gameObject.GetComponent<tk2dButtonParam>();
                        closeButton.targetObject = gameObject;
                    }                
                    if (child.gameObject.name == "trip_icon")
                    {
                        // Trip data is reached through the parent's mainControl data object, and
                        // param serves as the trip id.
                        user_trips trip = transform.parent.GetComponent<mainControl>().GetDataObj().GetComponent<user_trips>();
                        tk2dSprite tripIcon = child.gameObject.GetComponent<tk2dSprite>();
                        tripIcon.SetSprite(trip.GetTripByID(param).GetBigIcon());
                    }
                }
                break;
                // baseInfo leaves the screen, priority and camera lock unchanged.
                case messageTypes.baseInfo:

                break;
        }
    }

    public void CloseMessage()
    {
        Destroy(messageRender);

        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.DecreasePriority();
        guiControl.BlockCamera(false);
    }

}
