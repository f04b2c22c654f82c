// Stand-in for the sprite library's types that the game's sprite interfaces name: bare types.
public class SpriteRoot {
	public enum ANCHOR_METHOD { }
}

public class CSpriteFrame { }

public class TextureAnim { }
