// Stand-in for 2D Toolkit's tk2dSpriteAnimator. No art, so a clip has no frames: the clip Play starts ends at once
// (Playing is false).
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing => false;

    public void Play(string name) { }
}
