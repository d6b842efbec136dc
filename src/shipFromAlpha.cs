/*
 * Fades a ship's sprites in from their starting alpha, rising by speed per second each frame. The
 * body, bottom and sub rise to full opacity, and the window stops at 0.35. The cap starts only
 * once the body is opaque, and then rises at twice the rate.
 */
using UnityEngine;

public class shipFromAlpha : MonoBehaviour {
	public tk2dSprite basic;
	public tk2dSprite sub;
	public tk2dSprite bottom;
	public tk2dSprite window;
	public tk2dSprite cap;
	private Color tmp_color;
	private Color tmp_bottom_color;
	private Color tmp_win_color;
	private Color tmp_sub_color;
	private Color tmp_cap_color;
	private bool start_captain;
	[SerializeField]private float speed;


	private void Start () {
		tmp_color = basic.color;
		tmp_bottom_color = bottom.color;
		tmp_sub_color = sub.color;
		tmp_win_color = window.color;
		tmp_cap_color = cap.color;
	}
	
	private void Update () {
		if (tmp_color.a < 1f) {
			tmp_color.a = tmp_color.a + Time.deltaTime*speed;
			basic.color = tmp_color;
		} else {
			tmp_color.a = 1f;
			basic.color = tmp_color;
			// Reaching full body alpha is what lets the cap start, and the flag is set again every
			// later frame.
			start_captain = true;
		}
		if (tmp_bottom_color.a < 1f) {
			tmp_bottom_color.a = tmp_bottom_color.a + Time.deltaTime*speed;
			bottom.color = tmp_bottom_color;
		} else {
			tmp_bottom_color.a = 1f;
			bottom.color = tmp_bottom_color;
		}
		if (tmp_sub_color.a < 1f) {
			tmp_sub_color.a = tmp_sub_color.a + Time.deltaTime*speed;
			sub.color = tmp_sub_color;
		} else {
			tmp_sub_color.a = 1f;
			sub.color = tmp_sub_color;
		}
		if (start_captain && tmp_cap_color.a < 1f) {
			tmp_cap_color.a = tmp_cap_color.a + Time.deltaTime*speed*2f;
			cap.color = tmp_cap_color;
		} else {
			if (start_captain) {
				tmp_cap_color.a = 1f;
				cap.color = tmp_cap_color;
			}
		}
		// The window is capped at 0.35, not 1, so it stays partly see-through.
		if (tmp_win_color.a < 0.35f) {
			tmp_win_color.a = tmp_win_color.a + Time.deltaTime*speed;
			window.color = tmp_win_color;
		} else {
			tmp_win_color.a = 0.35f;
			window.color = tmp_win_color;
		}
	}
}
