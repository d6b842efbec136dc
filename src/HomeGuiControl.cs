/*
 * Opens and closes a window listing a home module's habitants. OpenHome blocks the camera, raises
 * gui_manager priority and spawns the window at the camera position plus correctingPos. It wires
 * the window's close button to CloseHome, turns the home's habitant IDs into Player objects and
 * passes them to the window's GuiHomeScrollControl. CloseHome undoes both gui_manager calls and
 * destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomeGuiControl : MonoBehaviour
{
    [SerializeField]
    Transform dataObj;
    [SerializeField]
    GameObject homeControl;
    [SerializeField]
    GameObject homeWindow;

    GameObject homeWindowRender;

    /// <summary>
    /// Added to the camera position, so a camera at (0, 0, -10) places the window at (-3.4, 0, 5).
    /// </summary>
    Vector3 correctingPos = new Vector3(-3.4f, 0.0f, 15.0f);
    /// <summary>
    /// Set by OpenHome; CloseHome does not reset it.
    /// </summary>
    int openedHomeID = -1;

    public void OpenHome(int moduleID)
    {
        gui_manager guiMng = transform.parent.GetComponent<gui_manager>();
        guiMng.BlockCamera(true);
        guiMng.IncreasePriority();
        homeWindowRender = Instantiate(homeWindow, guiMng.GetCameraPos() + correctingPos, Quaternion.identity) as GameObject;
        homeWindowRender.transform.parent = gameObject.transform;

        foreach (Transform childs in homeWindowRender.GetComponentsInChildren<Transform>())
        {
            if (childs.gameObject.name == "close")
            {
                var button = childs.gameObject.GetComponent<tk2dButtonOneSprite>();
                button.messageName = "CloseHome";
                button.targetObject = gameObject;
                continue;
            }
        }

        UserModules allModules = dataObj.GetComponentInChildren<UserModules>();
        UserPlayers allPlayers = dataObj.GetComponentInChildren<UserPlayers>();
        List<Player> allHabitants = new List<Player>();

        foreach (int id in allModules.GetHomeByID(moduleID).habitants)
        {
            allHabitants.Add(allPlayers.GetPlayerByID(id));
        }

        homeWindowRender.GetComponent<GuiHomeScrollControl>().ShowOrders(allHabitants);

        openedHomeID = moduleID;
    }

    public void CloseHome()
    {
        gui_manager guiMng = transform.parent.GetComponent<gui_manager>();
        guiMng.BlockCamera(false);
        guiMng.DecreasePriority();

        Destroy(homeWindowRender);
    }
}
