// Stand-in for NGUI's UIScrollView: moves its panel's content by drags and scroll amounts, keeping the clip region in place.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits;
	public float scrollWheelFactor = 0.25f;
	public OnDragNotification onDragFinished;
	public UICenterOnChild centerOnChild;

	Transform mTrans;
	UIPanel mPanel;
	bool mPressed;
	bool mDragStarted;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	Transform trans { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	/// The bounds of the content, in the panel's space.
	public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(trans, trans); } }

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
	}

	public virtual bool shouldMoveHorizontally
	{
		get { return panel != null && bounds.size.x > panel.GetViewSize().x; }
	}

	public virtual bool shouldMoveVertically
	{
		get { return panel != null && bounds.size.y > panel.GetViewSize().y; }
	}

	protected virtual void Awake()
	{
		if (panel != null && panel.clipping == UIDrawCall.Clipping.None) panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
	}

	/// Moves the content by the amount (panel space), moving the clip region the other way.
	public virtual void MoveRelative(Vector3 relative)
	{
		trans.localPosition += relative;
		if (panel == null) return;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	/// Moves the content back inside the clip region; true when it had to move.
	public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

	public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		if (constraint.sqrMagnitude <= 0.1f) return false;
		if (!instant && dragEffect == DragEffect.MomentumAndSpring)
		{
			Vector3 pos = trans.localPosition + constraint;
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			SpringPanel.Begin(panel.gameObject, pos, 8f);
		}
		else MoveRelative(constraint);
		return true;
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// Scrolls so that the content's point (x, y), 0 to 1 from the top-left, lies at the clip region's matching point.
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx;
		float bottom = b.min.y + hy, top = b.max.y - hy;
		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);
		if (!updateScrollbars)
		{
			Vector3 pos = trans.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			trans.localPosition = pos;
		}
		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;
		Vector4 cr = panel.baseClipRegion;
		panel.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
	}

	/// Puts the content back at its start (top or left).
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, false);
		SetDragAmount(0f, 0f, true);
	}

	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed)
		{
			if (disableDragIfFits && !shouldMoveHorizontally && !shouldMoveVertically) return;
			mPressed = true;
			mDragStarted = false;
			DisableSpring();
		}
		else if (mPressed)
		{
			mPressed = false;
			if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
			if (mDragStarted && onDragFinished != null) onDragFinished();
			mDragStarted = false;
		}
	}

	/// Moves the content by the current touch's delta (screen pixels turned into UI units), along the allowed axes.
	public void Drag()
	{
		if (!mPressed || !enabled || !gameObject.activeInHierarchy || UICamera.currentTouch == null) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
		}
		Vector2 d = UICamera.currentTouch.delta * UIRoot.GetPixelSizeAdjustment(gameObject);
		Vector3 offset = new Vector3(canMoveHorizontally ? d.x : 0f, canMoveVertically ? d.y : 0f, 0f);
		MoveRelative(offset);
		if (restrictWithinPanel && dragEffect == DragEffect.None && panel != null && panel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}

	/// Scrolls by a mouse-wheel amount.
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f) return;
		DisableSpring();
		float amount = delta * scrollWheelFactor * 100f;
		Vector3 offset = canMoveVertically ? new Vector3(0f, -amount, 0f) : new Vector3(amount, 0f, 0f);
		MoveRelative(offset);
		if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}
}
