/*
 * Handles buttons of the start-field pop-ups. ShowTransport opens the transport order list, and
 * ReadyToRide swaps the transport dialog for the active-mode dialog. StartActiveMode starts active
 * mode, hides that dialog and shows the vehicle buttons.
 */
using UnityEngine;

public class gui_startfield_popups : MonoBehaviour {
    
    [SerializeField]
    private GameObject showTransportDialog = null;

    [SerializeField]
    private GameObject activeModeDialog = null;



    public void ShowTransport() 
    {
        GetComponent<Gui_transport_control>().ShowTransportOrders();                    
    }

    public void StartActiveMode()
    {
        // transport_control is found among the children of gui_manager's control object.
        GetComponent<gui_manager>().GetControlObj().GetComponentInChildren<transport_control>().StartActiveMode();
        activeModeDialog.SetActive(false);
        GetComponent<gui_vehicle_control>().ShowButtons();
    }

    public void ReadyToRide()
    {
        showTransportDialog.SetActive(false);
        activeModeDialog.SetActive(true);
    }

    public void StopActiveMode()
    {
        // Only the transport dialog is re-shown, and activeModeDialog is left as it is.
        showTransportDialog.SetActive(true);
    }

}
