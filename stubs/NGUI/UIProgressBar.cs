// Stand-in for NGUI's UIProgressBar: holds a value from 0 to 1, shows it on its foreground and calls onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	/// The bar whose onChange delegates are running.
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	public float value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	/// The alpha of the foreground and background widgets.
	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			if (mBG != null) return mBG.alpha;
			return 1f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
		}
	}

	protected void Set(float input, bool notify)
	{
		float val = Mathf.Clamp01(input);
		if (mValue == val) return;
		mValue = val;
		if (notify && current == null && EventDelegate.IsValid(onChange))
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
		ForceUpdate();
	}

	/// Shows the value: a filled foreground sprite gets it as its fill amount.
	public virtual void ForceUpdate()
	{
		UIBasicSprite sprite = mFG as UIBasicSprite;
		if (sprite == null || sprite.type != UIBasicSprite.Type.Filled) return;
		bool horizontal = mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
		sprite.fillDirection = horizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
		sprite.invert = mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom;
		sprite.fillAmount = mValue;
	}

	protected virtual void Start() { ForceUpdate(); }
}
