/*
 * Displays experience progress by clipping the attached tk2dClippedSprite horizontally.
 */
using UnityEngine;

public class gui_levelprogress_script : MonoBehaviour {

 public gui_levelprogress_script(){ 
    }

	void Start () {
	
	}
	
	public void AddXP(float tmpExp)
    {
        Debug.LogWarning("ADDEXP " + tmpExp.ToString());

        tk2dClippedSprite starsSprite = this.GetComponent<tk2dClippedSprite>();
        // tmpExp becomes the clip width from the left edge, so 0.5 gives Rect(0, 0, 0.5, 1).
        starsSprite.ClipRect = new Rect(0, 0, tmpExp, 1);
    }
}
