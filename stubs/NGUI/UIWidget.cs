// Stand-in for NGUI's UIWidget: a rectangle with colour, alpha, depth, size and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public delegate void OnDimensionsChanged();

	public OnDimensionsChanged onChange;

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	protected bool mChanged = true;

	public Color color
	{
		get { return mColor; }
		set { if (mColor != value) { mColor = value; mChanged = true; } }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { if (mDepth != value) { mDepth = value; mChanged = true; } }
	}

	const int minWidth = 2;
	const int minHeight = 2;

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; mChanged = true; }
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	/// <summary>
	/// These setters ignore the value in this stub, unlike NGUI, whose base widget throws
	/// NotImplementedException when one of them is set.
	/// </summary>
	public virtual Texture mainTexture { get { return null; } set { } }
	public virtual Material material { get { return null; } set { } }
	public virtual Shader shader { get { return null; } set { } }

	UIPanel mPanel;

	/// The panel this widget belongs to: the nearest one above it, looked up when not known.
	public UIPanel panel
	{
		get { if (mPanel == null) CreatePanel(); return mPanel; }
		set { mPanel = value; }
	}

	/// Finds the panel again (after the widget moved to another parent).
	public UIPanel CreatePanel()
	{
		if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(cachedTransform);
		return mPanel;
	}

	public void SetDimensions(int w, int h)
	{
		w = Mathf.Max(w, minWidth);
		h = Mathf.Max(h, minHeight);
		if (w == mWidth && h == mHeight) return;
		mWidth = w;
		mHeight = h;
		mChanged = true;
		if (onChange != null) onChange();
	}

	/// The corners in local space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			Transform t = cachedTransform;
			for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
			return c;
		}
	}

	public Bounds CalculateBounds() { return CalculateBounds(null); }

	/// The bounds of the rectangle in the space of relativeParent (its own space when null).
	public Bounds CalculateBounds(Transform relativeParent)
	{
		Vector3[] c = relativeParent == null ? localCorners : worldCorners;
		if (relativeParent != null)
			for (int i = 0; i < 4; ++i) c[i] = relativeParent.InverseTransformPoint(c[i]);
		Bounds b = new Bounds(c[0], Vector3.zero);
		for (int i = 1; i < 4; ++i) b.Encapsulate(c[i]);
		return b;
	}

	public virtual void MarkAsChanged() { mChanged = true; }

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		cachedTransform.localPosition = pos;
		Vector3 ls = cachedTransform.localScale;
		cachedTransform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}

	/// <summary>
	/// This stub ignores includeChildren and only sets the changed flag, unlike NGUI, which also
	/// refreshes the widget's visibility and final alpha and, when asked, its children.
	/// </summary>
	public override void Invalidate(bool includeChildren) { mChanged = true; }
}
