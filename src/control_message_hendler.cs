using UnityEngine;

public class control_message_hendler : MonoBehaviour {
	public control_message_hendler(){
		
	}
	//Dock ship to berth!
	private void SetShipToBerth ()
	{
		Debug.Log("Ship placed");
	}
}
