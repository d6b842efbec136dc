/*
 * Tracks which window is on screen, queues windows requested while another is open, and controls
 * camera pan and zoom locking and a priority counter used by window scripts. WindowOpened closes
 * the current window through its controller before recording the new one. WindowClosed clears the
 * current window, unlocks the camera and opens the first queued request. Queued requests go
 * through OpenWindow, which handles only cardsCollect and tutorial.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;

// Основной класс отвечает за окна, открытые на экране 
public class gui_manager : MonoBehaviour {

    // Экран может быть заблокирован, например для показа какой то информации
    [SerializeField]
    private GameObject mainCamera = null;
    /// <summary>
    /// cameraObj supplies the position that windows are spawned around, while mainCamera carries
    /// the ProCamera2D components.
    /// </summary>
    [SerializeField]
    private GameObject cameraContainer = null;
    [SerializeField]
    private GameObject cameraObj = null;

    /// <summary>
    /// Set by Activate and cleared by Deactivate; isActivated reports it.
    /// </summary>
    [SerializeField]
    private bool isClicked = false;

    [SerializeField]
    private GameObject controlObj = null;
    [SerializeField]
    private Transform langControlObj = null;

    public enum windowTypes {
    noWindow,
    farm,
    relaxZone,
    realShop,
    cardsCenter,
    friendlyMatchSelector,
    teamSelector,
    trainingCenter,
    shop,
    message,
    cardsCollect,
    tutorial,
    story}

    /// <summary>
    /// noWindow means no window is current, which lets TryOpenWindow open a request at once.
    /// </summary>
    public windowTypes currentWindow = windowTypes.noWindow;

    /// <summary>
    /// First in, first out: TryOpenWindow appends to the end and WindowClosed takes index 0.
    /// </summary>
    public List<windowTypes> windowOrders = new List<windowTypes>();

    public GameObject dataObj = null;
    public GameObject camera = null;

    public void Activate() { isClicked = true; }
    public void Deactivate() { isClicked = false; }

    public bool isActivated()
    {
        if (isClicked)
            return true;

        return false;
    }

    /// <summary>
    /// Starts at 1. Window scripts raise it on open and lower it on close, so balanced calls bring
    /// it back to 1; no bounds are enforced.
    /// </summary>
    [SerializeField]
    private int curPriority = 1;

    public void IncreasePriority() { curPriority++; }
    public void DecreasePriority() { curPriority--; }
    public int GetPriority() { return curPriority; }

    /// <summary>
    /// Passing true disables ProCamera2DPanAndZoom so input does not pan or zoom the camera, and
    /// false re-enables it.
    /// </summary>
    public void BlockCamera(bool status) {

        ProCamera2DPanAndZoom camZoom = mainCamera.GetComponent<ProCamera2DPanAndZoom>();
        camZoom.enabled = !status;

    }

    public Vector3 GetCameraPos() {
        return cameraObj.transform.position;
    }


    public GameObject GetCameraObj()
    {
        return cameraObj;
    }


    public GameObject GetControlObj() {
        return controlObj;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            ProCamera2D cam = mainCamera.GetComponent<ProCamera2D>();
            ProCamera2DPanAndZoom camZoom = mainCamera.GetComponent<ProCamera2DPanAndZoom>();

        }
    }


    /// <summary>
    /// The current window is closed first, so only one window is recorded as open. The priority is
    /// not changed here.
    /// </summary>
    public void WindowOpened(windowTypes type) {
        CloseWindow(currentWindow);
        currentWindow = type;
        BlockCamera(true);


    }

    /// <summary>
    /// Maps each window type to its controller among this object's children and calls that
    /// controller's close method. noWindow is ignored, and types with no case, such as message or
    /// tutorial, log an error.
    /// </summary>
    public void CloseWindow(windowTypes type) {
        Debug.Log("now0  " + currentWindow);

        switch (type) {
            case windowTypes.farm: GetComponentInChildren<FarmGuiControl>().CloseFarm();          break;
            case windowTypes.trainingCenter: GetComponentInChildren<TrainCenterGuiControl>().CloseTrainCenter(); break;
            case windowTypes.relaxZone: GetComponentInChildren<RelaxZoneGuiControl>().CloseRelaxZone(); break;
            case windowTypes.cardsCenter: GetComponentInChildren<SelectionGuiControl>().CloseSelection();          break;
            case windowTypes.teamSelector: GetComponentInChildren<TeamSelectorGUI>().CloseTeam();          break;
            case windowTypes.friendlyMatchSelector: GetComponentInChildren<MatchesGuiSelector>().CloseMatchSelector();          break;
            case windowTypes.shop: GetComponentInChildren<ShopGuiControl>().CloseShop();          break;
            case windowTypes.realShop: GetComponentInChildren<RealShopGuiControl>().CloseRealShop(); break;
            case windowTypes.story: GetComponentInChildren<StoryMatchesGUI>().CloseStoryMatches(); break;
            default:
                if (type != windowTypes.noWindow)
                    Debug.LogError("No code for this type " + type);
                break;
        }

    }


    public void WindowClosed(windowTypes type)
    {

        if (type != currentWindow) Debug.Log("Wrong window closed cur " + currentWindow + " try " + type);
        // Only a matching, non-empty current window is cleared. A mismatched call still falls
        // through to the queue handling below.
        if (type == currentWindow & currentWindow != windowTypes.noWindow)
        {
            Debug.Log("Closing " + type);
            DecreasePriority();
            currentWindow = windowTypes.noWindow;
            BlockCamera(false);
        }
        else Debug.Log("Wrong code for " + type);


        Debug.Log("Unsaved code " + windowOrders.Count);
        // At most one queued entry is taken per close. OpenWindow does not set currentWindow.
        if (windowOrders.Count > 0)
        {
            Debug.Log("Opening " + windowOrders[0]);
            OpenWindow(windowOrders[0]);
            windowOrders.RemoveAt(0);
        }
        else {

        }
    }


    /// <summary>
    /// Only cardsCollect and tutorial have handlers, and any other type does nothing.
    /// </summary>
    private void OpenWindow(windowTypes type)
    {
        switch (type)
        {
            case windowTypes.cardsCollect: 
                CardGuiDropAward dropAward = transform.GetComponentInChildren<CardGuiDropAward>();
                dropAward.ShowAwardFromStack();
                break;
            case windowTypes.tutorial:
                TutorialsGUIControl tutorWindow = transform.GetComponentInChildren<TutorialsGUIControl>();
                tutorWindow.StartCurrentTutorial();
                break;
        }
    }

    public void TryOpenWindow(windowTypes type) {
        Debug.Log("=> Trying open window " + type);

        // Requests also queue when the queue is non-empty even though no window is current, which
        // keeps earlier requests in order. For example, with farm open, requesting tutorial and
        // then cardsCollect queues both, and each later WindowClosed opens the next one.
        if (currentWindow != windowTypes.noWindow || windowOrders.Count >0 )
        {
            Debug.Log("Waiting window " + windowOrders.Count + currentWindow + type);
            windowOrders.Add(type);
        }
        else {
            Debug.Log("Opening window " + type);
            OpenWindow(type);
        }
    }


    public bool IsWindowOpened(windowTypes type)
    {
        if (currentWindow == type)
            return true;

        return false;
    }

    public langControl GetLangControl()
    {
        langControl lang = langControlObj.GetComponent<langControl>();
        return lang;
    }
}
