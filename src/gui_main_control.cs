/*
 * Opens or closes a window object under this transform: mode 1 instantiates the prefab chosen by
 * id, and mode 0 destroys the last one created.
 */
using UnityEngine;
using System.Collections.Generic;

public class gui_main_control : MonoBehaviour 
{
	public GameObject add_ship;
	public List<GameObject> list_all_gui = new List<GameObject>();
	
	GameObject supportObj;
	public void RenderWindow(int id, int mode)
	{
		GameObject prefab = null;
		// Both known ids select add_ship; any other id leaves prefab null.
		switch(id)
		{
			case 1:
				prefab = add_ship;
				break;
			case 2:
				prefab = add_ship;
				break;
		}
		if(mode == 1)
		{
			supportObj = (GameObject)(Instantiate (prefab, 
									new Vector3(transform.position.x, transform.position.y, -9.3f),
									transform. rotation));
			supportObj.transform.parent = transform;
			
			//add to list
			list_all_gui.Add(prefab);
		}
		else if(mode == 0 )
		{
			// Only the most recently created window is tracked, so earlier windows are not
			// destroyed here.
			Destroy(supportObj);
			//remove from list
			list_all_gui.Remove(prefab);

		}
	}
}
