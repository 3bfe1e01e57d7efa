// Stand-in for NGUI's UISprite: a widget that shows a named sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
	}

	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }
	public override Texture mainTexture { get { return mAtlas != null ? mAtlas.texture : null; } set { } }

	public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

	/// Sizes the widget to its sprite, padding included.
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sd = GetAtlasSprite();
		if (sd == null || (type != Type.Simple && type != Type.Filled)) return;
		int w = sd.width + sd.paddingLeft + sd.paddingRight;
		int h = sd.height + sd.paddingTop + sd.paddingBottom;
		if (w > 0 && h > 0) SetDimensions(w, h);
	}
}
