// Stand-in for 2D Toolkit's tk2dSlicedSprite (src only looks it up).
public class tk2dSlicedSprite : tk2dBaseSprite { }
