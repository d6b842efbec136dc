// Stand-in for 2D Toolkit's tk2dSprite: everything it needs is on tk2dBaseSprite.
public class tk2dSprite : tk2dBaseSprite { }
