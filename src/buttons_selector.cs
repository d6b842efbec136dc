/*
 * Keeps at most one of five inspector-assigned buttons visible. CreateButton hides all of them,
 * then shows and returns the one that matches the requested state. Callers get the GameObject back
 * so they can set up the shown button themselves.
 */
using UnityEngine;

public class buttons_selector : MonoBehaviour
{
    [SerializeField]
    public GameObject freeButton; 
    [SerializeField]
    public GameObject goldButton; 
    [SerializeField]
    public GameObject premiumButton; 
    [SerializeField]
    public GameObject speedupButton; 
    [SerializeField]
    public GameObject readyButton; 

    public enum ButtonStates {  free, 
                                gold,
                                premium,
                                speedup,
                                ready}
    
    /// <summary>
    /// Hiding everything first means a second call switches the button instead of adding another
    /// one. It returns null and logs an error when the matching field is unassigned or the value
    /// lies outside the five enum cases, because the switch has no default and leaves
    /// requestedObject null.
    /// </summary>
    public GameObject CreateButton(ButtonStates buttonType)
    {
        DeactivateAll();

        GameObject requestedObject = null;
        switch (buttonType)
        {
            case ButtonStates.free: 
                requestedObject = freeButton; 
                break;
            case ButtonStates.gold: 
                requestedObject = goldButton; 
                break;
            case ButtonStates.premium: 
                requestedObject = premiumButton; 
                break;
            case ButtonStates.speedup: 
                requestedObject = speedupButton; 
                break;
            case ButtonStates.ready: 
                requestedObject = readyButton; 
                break;
        }

        if (requestedObject == null)
        {
            Debug.LogError("Unknown button type");
        }
        else
        {
            requestedObject.SetActive(true);  
        }

        return requestedObject;
    }

    public void SetCost()
    {

    }

    /// <summary>
    /// Each of the five fields is dereferenced directly, so an unassigned one makes this fail
    /// before any button is shown.
    /// </summary>
    void DeactivateAll()
    {
        freeButton.SetActive(false);
        goldButton.SetActive(false);
        premiumButton.SetActive(false);
        speedupButton.SetActive(false);
        readyButton.SetActive(false);
    }
}
