// Stand-in for NGUI's UIPanel: groups widgets with an alpha, a depth and a clip region; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	/// Every enabled panel.
	public static List<UIPanel> list = new List<UIPanel>();

	public OnClippingMoved onClipMove;
	public int startingRenderQueue = 3000;
	public int renderQueueReserved;
	public List<UIDrawCall> drawCalls = new List<UIDrawCall>();

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { if (mDepth != value) { mDepth = value; list.Sort(CompareFunc); } }
	}

	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { if (mClipOffset != value) { mClipOffset = value; if (onClipMove != null) onClipMove(this); } }
	}

	/// The clip region before the offset: centre x, y and size z, w.
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; if (onClipMove != null) onClipMove(this); }
	}

	/// The clip region with the offset applied.
	public Vector4 clipRange
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
		set { baseClipRegion = new Vector4(value.x - mClipOffset.x, value.y - mClipOffset.y, value.z, value.w); }
	}

	public Vector4 finalClipRegion { get { return clipRange; } }

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		return new Vector2(Screen.width, Screen.height);
	}

	public static int CompareFunc(UIPanel a, UIPanel b)
	{
		if (a == b) return 0;
		if (a == null) return 1;
		if (b == null) return -1;
		return a.mDepth.CompareTo(b.mDepth);
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this)) { list.Add(this); list.Sort(CompareFunc); }
	}

	protected virtual void OnDisable() { list.Remove(this); }

	public void SetDirty() { }
	public void Refresh() { }

	/// How far the target bounds must move to lie within the clip region (in panel space).
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 cr = clipRange;
		float hx = cr.z * 0.5f, hy = cr.w * 0.5f;
		Vector2 offset = Vector2.zero;
		offset.x = ConstrainAxis(min.x, max.x, cr.x - hx, cr.x + hx);
		offset.y = ConstrainAxis(min.y, max.y, cr.y - hy, cr.y + hy);
		return offset;
	}

	static float ConstrainAxis(float min, float max, float vmin, float vmax)
	{
		float contentSize = max - min, viewSize = vmax - vmin;
		if (contentSize > viewSize)
		{
			if (min > vmin) return vmin - min;
			if (max < vmax) return vmax - max;
			return 0f;
		}
		if (min < vmin) return vmin - min;
		if (max > vmax) return vmax - max;
		return 0f;
	}

	/// Moves the target so that its widgets lie within the clip region; true if it had to move.
	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, target);
		return ConstrainTargetToBounds(target, ref b, immediate);
	}

	/// The same with the target's bounds given by the caller (relative to the panel).
	public bool ConstrainTargetToBounds(Transform target, ref Bounds b, bool immediate)
	{
		Vector3 offset = CalculateConstrainOffset(b.min, b.max);
		if (offset.sqrMagnitude <= 0f) return false;
		offset = cachedTransform.TransformVector(offset);
		offset = target.parent != null ? target.parent.InverseTransformVector(offset) : offset;
		target.localPosition += offset;
		return true;
	}

	/// The panel the transform belongs to, added to its top object when missing and asked for.
	public static UIPanel Find(Transform trans, bool createIfMissing)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(trans);
		if (panel == null && createIfMissing && trans != null)
		{
			Transform top = trans;
			while (top.parent != null) top = top.parent;
			panel = top.gameObject.AddComponent<UIPanel>();
		}
		return panel;
	}
}
