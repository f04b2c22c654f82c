/*
 * Exposes the animation states, anchor and colour a sprite packer reads.
 */
using UnityEngine;

public interface ISpritePackable
{
    GameObject gameObject { get; }

    TextureAnim[] States { get; set; }
	
	SpriteRoot.ANCHOR_METHOD Anchor { get; }

	Color Color { get; set; }
	
	bool SupportsArbitraryAnimations { get; }
}
