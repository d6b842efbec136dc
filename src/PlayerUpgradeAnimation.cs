/*
 * Grows a progress bar's X scale from 0 toward 1 at one unit per second, starting from zero in
 * Start.
 */
using UnityEngine;

public class PlayerUpgradeAnimation : MonoBehaviour
{
	[SerializeField] Transform progressBar;
	private tk2dSlicedSprite anim;
	private float dX;
	private void Start()
	{
		progressBar.localScale = new Vector3(0, 1, 1);
	}
	
	private bool Update()
	{
		if(dX < 1 )
		{
			dX+=Time.deltaTime*1;
		}
		else
		{
			return true;
		}
		progressBar.localScale = new Vector3(dX, 1, 1);
		return false;
	}
}
