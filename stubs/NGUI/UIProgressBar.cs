// Stand-in for NGUI's UIProgressBar: holds a value from 0 to 1, shows it on its foreground and calls onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	public delegate void OnDragFinished();

	public static UIProgressBar current;

	public OnDragFinished onDragFinished;
	public Transform thumb;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	public UIWidget foregroundWidget { get { return mFG; } set { if (mFG != value) { mFG = value; ForceUpdate(); } } }
	public UIWidget backgroundWidget { get { return mBG; } set { if (mBG != value) { mBG = value; ForceUpdate(); } } }
	public FillDirection fillDirection { get { return mFill; } set { if (mFill != value) { mFill = value; ForceUpdate(); } } }

	/// The value, snapped to the steps when there are any.
	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { Set(value, true); }
	}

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
			if (thumb != null)
			{
				UIWidget w = thumb.GetComponent<UIWidget>();
				if (w != null) w.alpha = value;
			}
		}
	}

	protected void Set(float input, bool notify)
	{
		float val = Mathf.Clamp01(input);
		if (mValue == val) return;
		float before = value;
		mValue = val;
		if (notify && before != value && current == null && EventDelegate.IsValid(onChange))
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
		float v = value;
		UIBasicSprite sprite = mFG as UIBasicSprite;
		if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
		{
			if (mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft) sprite.fillDirection = UIBasicSprite.FillDirection.Horizontal;
			else sprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
			sprite.invert = mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom;
			sprite.fillAmount = v;
		}
		if (thumb != null && mBG != null)
		{
			Vector3[] c = mBG.localCorners;
			Vector3 pos = thumb.localPosition;
			bool horizontal = mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
			bool inverted = mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom;
			float f = inverted ? 1f - v : v;
			Vector3 local = horizontal ? new Vector3(Mathf.Lerp(c[0].x, c[2].x, f), (c[0].y + c[1].y) * 0.5f) : new Vector3((c[0].x + c[2].x) * 0.5f, Mathf.Lerp(c[0].y, c[1].y, f));
			Vector3 world = mBG.cachedTransform.TransformPoint(local);
			Vector3 inParent = thumb.parent != null ? thumb.parent.InverseTransformPoint(world) : world;
			thumb.localPosition = new Vector3(inParent.x, inParent.y, pos.z);
		}
	}

	protected virtual void Start() { ForceUpdate(); }
}
