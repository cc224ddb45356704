// Stand-in for NGUI's UISlicedSprite: a sprite whose borders stay while its middle stretches.
public class UISlicedSprite : UISprite { }
