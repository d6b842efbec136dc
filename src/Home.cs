/*
 * Plain data holder for a home module: its ID and habitant IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class Home {
	private int id;
	public List<int> habitants = new List<int>();

	public Home(int id) {
		this.id = id;
	}
	public int GetModuleID()
	{
		return id;
	}
}
