// Stand-in for NGUI's UITexture (with the game's loading by file name): a widget that shows one texture.
using UnityEngine;

/// How far a texture that a UITexture loads by name has come.
public enum e_UILOADSTATE
{
	e_UILOADSTATE_NONE,
	e_UILOADSTATE_LOADING,
	e_UILOADSTATE_READY_TO_READ,
	e_UILOADSTATE_OK,
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;
	[SerializeField] string mTextureName;

	public e_UILOADSTATE mLoadState = e_UILOADSTATE.e_UILOADSTATE_NONE;
	/// Whether the texture loaded by name is released when the widget is destroyed.
	public bool releaseResWhenDestroy;

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
	}

	public override Material material { get { return mMat; } set { if (mMat != value) { mMat = value; MarkAsChanged(); } } }
	public override Shader shader { get { return mShader; } set { if (mShader != value) { mShader = value; MarkAsChanged(); } } }

	/// The image file shown; setting it loads the file (a blank placeholder, as nothing is drawn).
	public string textureName
	{
		get { return mTextureName; }
		set
		{
			if (mTextureName == value && mTexture != null) return;
			RC_SetTexture(value);
		}
	}

	/// Loads the image at the path into the widget; mLoadState tells when it is ready.
	public void RC_SetTexture(string path)
	{
		mTextureName = path;
		if (string.IsNullOrEmpty(path))
		{
			mainTexture = null;
			mLoadState = e_UILOADSTATE.e_UILOADSTATE_NONE;
			return;
		}
		mLoadState = e_UILOADSTATE.e_UILOADSTATE_LOADING;
		Texture2D tex = new Texture2D(2, 2);
		tex.name = path;
		mainTexture = tex;
		mLoadState = e_UILOADSTATE.e_UILOADSTATE_READY_TO_READ;
	}

	/// Sizes the widget to its texture.
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null && (type == Type.Simple || type == Type.Filled))
		{
			int w = tex.width, h = tex.height;
			if (w > 0 && h > 0) SetDimensions(w, h);
		}
	}

	protected virtual void OnDestroy()
	{
		if (releaseResWhenDestroy && mTexture != null && mTextureName != null) Destroy(mTexture);
	}
}

public static class UITextureExtensions
{
	/// Whether the texture widget is missing or destroyed (callable on a null reference).
	public static bool IsNull(this UITexture texture) { return texture == null; }
}
