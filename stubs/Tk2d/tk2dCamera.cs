// Stand-in for 2D Toolkit's tk2dCamera: only its zoom factor.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor { get; set; } = 1f;
}
