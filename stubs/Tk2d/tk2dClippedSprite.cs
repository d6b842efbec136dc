// Stand-in for 2D Toolkit's tk2dClippedSprite: keeps its clip rectangle (fractions of the sprite; all of it by default).
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect { get; set; } = new Rect(0, 0, 1, 1);
}
