// Stand-in for NGUI's UITable: lays its children out in rows and columns sized by their widgets' bounds.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public Comparison<Transform> onCustomSort;

	bool mReposition;

	/// Asks for a layout on the next frame.
	public bool repositionNow
	{
		get { return mReposition; }
		set { mReposition = value; if (value) enabled = true; }
	}

	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		// onCustomSort is used whenever it is set, even when sorting is None; NGUI's UITable sorts
		// only when sorting is not None and uses onCustomSort for Custom.
		if (onCustomSort != null) list.Sort(onCustomSort);
		else if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	protected virtual void Start() { Reposition(); }

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
	}

	/// Places every child now: each column as wide as its widest cell, each row as tall as its tallest.
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		if (children.Count > 0) RepositionVariableSize(children);
	}

	void RepositionVariableSize(List<Transform> children)
	{
		int cols = columns > 0 ? columns : children.Count;
		int rows = (children.Count + cols - 1) / cols;
		Bounds[] bounds = new Bounds[children.Count];
		float[] colW = new float[cols];
		float[] rowH = new float[rows];
		for (int i = 0; i < children.Count; ++i)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
			Vector3 scale = children[i].localScale;
			b.min = Vector3.Scale(b.min, scale);
			b.max = Vector3.Scale(b.max, scale);
			bounds[i] = b;
			colW[i % cols] = Mathf.Max(colW[i % cols], b.size.x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], b.size.y);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols; ++c)
			{
				int i = r * cols + c;
				if (i >= children.Count) break;
				Bounds b = bounds[i];
				Transform t = children[i];
				Vector3 pos = t.localPosition;
				pos.x = x + padding.x - b.min.x;
				pos.y = direction == Direction.Down ? -(y + padding.y) - b.max.y : y + padding.y - b.min.y;
				t.localPosition = pos;
				x += colW[c] + padding.x * 2f;
			}
			y += rowH[r] + padding.y * 2f;
		}
		if (pivot == UIWidget.Pivot.TopLeft) return;
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float totalW = 0f;
		foreach (float w in colW) totalW += w + padding.x * 2f;
		float fx = Mathf.Lerp(0f, totalW, po.x);
		float fy = direction == Direction.Down ? Mathf.Lerp(-y, 0f, po.y) : Mathf.Lerp(0f, y, po.y);
		foreach (Transform t in children)
		{
			Vector3 pos = t.localPosition;
			pos.x -= fx;
			pos.y -= fy;
			t.localPosition = pos;
		}
	}
}
