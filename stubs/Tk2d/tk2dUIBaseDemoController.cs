// Stand-in for 2D Toolkit's tk2dUIBaseDemoController, the base of the game's scroll controllers.
using UnityEngine;

public class tk2dUIBaseDemoController : MonoBehaviour
{
    protected void DoSetActive(Transform t, bool state) { t.gameObject.SetActive(state); }
}
