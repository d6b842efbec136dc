// Stand-in for 2D Toolkit's tk2dUIItem as modified by the project: a click sends SendMessageOnClickMethodName to
// sendMessageTarget with the item's int param (stock tk2d sends the item itself).
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";
    public int param;

    void OnMouseUpAsButton()
    {
        if (sendMessageTarget != null && SendMessageOnClickMethodName.Length > 0)
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, param, SendMessageOptions.RequireReceiver);
    }
}
