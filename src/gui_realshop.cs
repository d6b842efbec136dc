/*
 * Opens the gold shop window offset from the camera and closes it again, raising and lowering the
 * gui_manager priority and toggling the camera lock around it. The close button inside the new
 * window is pointed at this object, so its click message reaches this component and the private
 * CloseShop.
 */
using UnityEngine;

public class gui_realshop : MonoBehaviour {


    [SerializeField]
    private GameObject goldShop = null;
    [SerializeField]
    private GameObject premiumShop = null;
    
    /// <summary>
    /// Added to the camera position, so a camera at (3, 1, -10) places the shop at (-1, 1, -10).
    /// </summary>
    private Vector3 shopPos = new Vector3(-4.0f, 0.0f, 0.0f);
    private GameObject shopRender = null;


    public void OpenGoldShop()
    {
        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.IncreasePriority();
        guiControl.BlockCamera(true);

        shopRender = Instantiate(goldShop, guiControl.GetCameraPos() + shopPos, Quaternion.identity);
        Transform[] allChildren = shopRender.GetComponentsInChildren<Transform>();
        foreach (var child in allChildren)
        {
            if (child.gameObject.name == "close")
            {
                tk2dButtonParam closeButton = child.gameObject.GetComponent<tk2dButtonParam>();
                closeButton.targetObject = gameObject;
            }
        }
    }

    public void OpenPremiumShop() {
        Debug.Log("Code for premium shop");
    }

    private void CloseShop()
    {
        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.DecreasePriority();
        guiControl.BlockCamera(false);
        Destroy(shopRender);
    }
}
