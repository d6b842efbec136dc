// Stand-in for 2D Toolkit's tk2dUIScrollableArea as modified by the project (stopAnithing, StopScroll). Nothing drags it
// here, so it never scrolls by itself.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public GameObject contentContainer;
    public bool stopAnithing;

    public float ContentLength { get; set; }

    /// <summary>Stops a running scroll; with no drag there is never one to stop.</summary>
    public void StopScroll() { }
}
