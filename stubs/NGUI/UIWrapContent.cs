// Stand-in for NGUI's UIWrapContent: keeps a few children of a scroll view in a row or column, moving each one that leaves the view to the other end and asking the game to fill it.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex;
	public int maxIndex;
	public bool hideInactive;
	public OnInitializeItem onInitializeItem;

	Transform mTrans;
	UIPanel mPanel;
	UIScrollView mScroll;
	bool mHorizontal;
	bool mFirstTime = true;
	List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mScroll != null && mScroll.panel != null) mScroll.panel.onClipMove = OnMove;
		mFirstTime = false;
	}

	protected virtual void OnMove(UIPanel panel) { WrapContent(); }

	bool CacheScrollView()
	{
		mTrans = transform;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
		if (mScroll == null) return false;
		if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
		else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
		else return false;
		return true;
	}

	/// Orders the children by their place along the scroll direction and lines them up.
	public void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		mChildren.Clear();
		for (int i = 0; i < mTrans.childCount; ++i)
		{
			Transform t = mTrans.GetChild(i);
			if (hideInactive && !t.gameObject.activeInHierarchy) continue;
			mChildren.Add(t);
		}
		if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		ResetChildPositions();
	}

	void ResetChildPositions()
	{
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	/// Moves the children that fell out of the view to the other end, within minIndex..maxIndex when that range is set.
	public void WrapContent()
	{
		if (mPanel == null || mChildren.Count == 0) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 cr = mPanel.finalClipRegion;
		Vector3 centerWorld = mPanel.cachedTransform.TransformPoint(new Vector3(cr.x, cr.y, 0f));
		Vector3 center = mTrans.InverseTransformPoint(centerWorld);
		float ext2 = extents * 2f;
		bool allWithinRange = true;
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
			int sign = mHorizontal ? 1 : -1;
			if (distance < -extents || distance > extents)
			{
				float shift = distance < -extents ? ext2 : -ext2;
				Vector3 moved = pos;
				if (mHorizontal) moved.x += shift; else moved.y += shift;
				int realIndex = Mathf.RoundToInt((mHorizontal ? moved.x : moved.y) / itemSize) * sign;
				if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
				{
					t.localPosition = moved;
					UpdateItem(t, i);
				}
				else allWithinRange = false;
			}
			else if (mFirstTime) UpdateItem(t, i);
		}
		mScroll.restrictWithinPanel = !allWithinRange;
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = mHorizontal ? Mathf.RoundToInt(item.localPosition.x / itemSize) : Mathf.RoundToInt(-item.localPosition.y / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
