// Stand-in for NGUI's UIDragDropItem: an object the user drags by its events and drops on another; subclasses react in OnDragDropStart/Release.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical }

	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag;
	public bool interactable = true;

	protected Transform mTrans;
	protected Transform mParent;
	protected UIRoot mRoot;
	protected UIGrid mGrid;
	protected UITable mTable;
	protected bool mPressed;
	protected bool mDragging;

	protected virtual void Awake() { mTrans = transform; }

	protected virtual void OnPress(bool isPressed)
	{
		if (!interactable) return;
		mPressed = isPressed;
	}

	/// The drag has begun: the item (or its clone) starts following the touch.
	protected virtual void OnDragStart()
	{
		if (!interactable || !enabled) return;
		if (cloneOnDrag)
		{
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			clone.transform.localPosition = transform.localPosition;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.cloneOnDrag = false;
			item.StartDragging();
		}
		else StartDragging();
	}

	public virtual void StartDragging()
	{
		if (mDragging) return;
		if (mTrans == null) mTrans = transform;
		mDragging = true;
		mParent = mTrans.parent;
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);
		mGrid = NGUITools.FindInParents<UIGrid>(mParent);
		mTable = NGUITools.FindInParents<UITable>(mParent);
		OnDragDropStart();
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (!interactable || !mDragging || !enabled) return;
		float adjust = mRoot != null ? mRoot.pixelSizeAdjustment : 1f;
		OnDragDropMove(delta * adjust);
	}

	protected virtual void OnDragEnd()
	{
		if (!interactable || !enabled) return;
		StopDragging(UICamera.hoveredObject);
	}

	public void StopDragging(GameObject go)
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(go);
	}

	protected virtual void OnDragDropStart() { }

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		Vector3 d = delta;
		if (restriction == Restriction.Horizontal) d.y = 0f;
		else if (restriction == Restriction.Vertical) d.x = 0f;
		mTrans.localPosition += d;
	}

	/// The item was let go over the surface (null when over nothing): it goes back under its parent, whose layout is redone; a clone is destroyed.
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (cloneOnDrag) { NGUITools.Destroy(gameObject); return; }
		if (mTrans == null) mTrans = transform;
		if (mParent != null && mTrans.parent != mParent) mTrans.parent = mParent;
		if (mGrid != null) mGrid.repositionNow = true;
		if (mTable != null) mTable.repositionNow = true;
		OnDragDropEnd();
	}

	protected virtual void OnDragDropEnd() { }
}
