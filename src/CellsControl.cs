/*
 * Draws one marker per user cell, picking the free or busy prefab by IsCellFree. Each marker is
 * tinted with alpha cellsOpacity and parented under this object. UpdateCells destroys the earlier
 * markers before redrawing, so repeated refreshes do not pile up duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

public class CellsControl : MonoBehaviour {

	[SerializeField]
	private GameObject cellsObj;
	[SerializeField]
	private GameObject cellsBusyObj;
	[SerializeField]
	private Transform dataObj;
	List<GameObject> renderedCells = new List<GameObject>();
	public float cellsOpacity;

	public void UpdateCells(){
		foreach (GameObject tmp in renderedCells) {
			Destroy (tmp);
		}
		renderedCells.Clear ();
		ShowCells ();
	}

	public void ShowCells(){
		UserCells userCells = dataObj.GetComponentInChildren<UserCells> ();
		foreach (Cell tmp in userCells.GetUserCells()) {
			if (tmp.IsCellFree ()) {
				// Markers sit one unit below the cell's y at z -3, so a cell at (2, 5) gets a
				// marker at (2, 4, -3).
				GameObject cell = (GameObject)Instantiate (cellsObj, new Vector3 (tmp.GetX (), tmp.GetY () - 1, -3),
					Quaternion.identity);
				cell.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, cellsOpacity);
				cell.transform.parent = gameObject.transform;
				renderedCells.Add (cell);
			} else {
				GameObject cell = (GameObject)Instantiate (cellsBusyObj, new Vector3 (tmp.GetX (), tmp.GetY () - 1, -3),
					Quaternion.identity);
				cell.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, cellsOpacity);
				cell.transform.parent = gameObject.transform;
				renderedCells.Add (cell);
			}
		}
	}
}
