// Stand-in for NGUI's UIGrid: lays its children out in cells of a fixed size when repositioned.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	/// The order of the children when set (used before the sorting kind).
	public Comparison<Transform> onCustomSort;

	bool mReposition;

	/// Asks for a layout on the next frame.
	public bool repositionNow
	{
		get { return mReposition; }
		set { mReposition = value; if (value) enabled = true; }
	}

	/// The children that take part in the layout, in layout order.
	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (onCustomSort != null) list.Sort(onCustomSort);
		else if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	/// Puts the transform under the grid and lays the grid out again.
	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.parent = transform;
		Reposition();
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	protected virtual void Start()
	{
		Reposition();
	}

	protected virtual void Update()
	{
		if (mReposition) Reposition();
	}

	/// Places every child in its cell now.
	public virtual void Reposition()
	{
		mReposition = false;
		ResetPosition(GetChildList());
	}

	protected void ResetPosition(List<Transform> list)
	{
		mReposition = false;
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			Vector3 pos = t.localPosition;
			float depth = pos.z;
			if (arrangement == Arrangement.CellSnap)
			{
				if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
				if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
			}
			else pos = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			t.localPosition = pos;
			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (pivot == UIWidget.Pivot.TopLeft || list.Count == 0) return;
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float fx, fy;
		if (arrangement == Arrangement.Horizontal) { fx = Mathf.Lerp(0f, maxX * cellWidth, po.x); fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y); }
		else { fx = Mathf.Lerp(0f, maxY * cellWidth, po.x); fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y); }
		foreach (Transform t in list)
		{
			Vector3 pos = t.localPosition;
			pos.x -= fx;
			pos.y -= fy;
			t.localPosition = pos;
		}
	}
}
