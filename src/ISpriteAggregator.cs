/*
 * Declares what a sprite source must expose for packing: its source textures and frames, a packed
 * material, a default frame and a trimming flag. Asset lookup and loading functions are handed in
 * as delegates when Aggregate is called.
 */
using UnityEngine;

public delegate string PathFromGUIDDelegate( string path );
public delegate UnityEngine.Object LoadAssetDelegate( string path, System.Type type );
public delegate string GUIDFromPathDelegate( string guid );
public delegate Object AssetLoaderDelegate( string path, System.Type type );
public delegate string GetAssetPathDelegate( Object asset );

public interface ISpriteAggregator
{
    void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);
	
	Texture2D[] SourceTextures { get; }
	
	CSpriteFrame[] SpriteFrames { get; }
	
    Material GetPackedMaterial(out string errString);
    CSpriteFrame DefaultFrame { get; }
	
	// called when out UV rect changes, so we can update our texture after it's packed
	void SetUVs(Rect uvs);
	
	GameObject gameObject { get; }
    bool DoNotTrimImages { get; }
}
