// Stand-in for NGUI's UIBasicSprite: the sprite kinds and the fill settings shared by sprites and textures.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public virtual Type type { get { return mType; } set { if (mType != value) { mType = value; MarkAsChanged(); } } }
	public Flip flip { get { return mFlip; } set { if (mFlip != value) { mFlip = value; MarkAsChanged(); } } }
	public FillDirection fillDirection { get { return mFillDirection; } set { if (mFillDirection != value) { mFillDirection = value; MarkAsChanged(); } } }

	/// How much of the sprite is shown, from 0 to 1.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); } }
	}

	public bool invert { get { return mInvert; } set { if (mInvert != value) { mInvert = value; MarkAsChanged(); } } }
}
