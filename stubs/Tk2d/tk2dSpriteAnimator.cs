// Stand-in for 2D Toolkit's tk2dSpriteAnimator. No art, so a clip has no frames: Play records the clip's name and the clip
// ends at once (Playing is false).
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public string CurrentClipName { get; private set; }
    public bool Playing => false;

    public void Play(string name) { CurrentClipName = name; }
}
