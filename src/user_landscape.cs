/*
 * Declares the landscape kinds and keeps a private list of them as history.
 */
using UnityEngine;
using System.Collections.Generic;

public class user_landscape : MonoBehaviour {
	
	public enum landscapeTypes{
		beach, rainbow, 
		clear, sunset, morning, classic, lightRain
	}

	
	List<landscapeTypes> landscapeHistory = new List<landscapeTypes>();
	
}
