// Stand-in for 2D Toolkit's tk2dUILayout: src only uses it as a handle to a prefab (Instantiate, transform, gameObject).
using UnityEngine;

public class tk2dUILayout : MonoBehaviour { }
