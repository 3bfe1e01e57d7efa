// Stand-in for NGUI's UIDragObject: moves a target by the drags on its object.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Transform target;
	public Vector3 dragMovement = Vector3.one;
	public bool restrictWithinPanel;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	bool mPressed;

	void OnPress(bool pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || target == null) return;
		mPressed = pressed;
		if (!pressed && restrictWithinPanel)
		{
			UIPanel panel = NGUITools.FindInParents<UIPanel>(target);
			if (panel != null) panel.ConstrainTargetToBounds(target, dragEffect == DragEffect.None);
		}
	}

	/// Moves the target by the touch's delta in UI units, along the allowed axes.
	void OnDrag(Vector2 delta)
	{
		if (!mPressed || !enabled || !NGUITools.GetActive(gameObject) || target == null) return;
		Vector2 d = delta * UIRoot.GetPixelSizeAdjustment(gameObject);
		target.localPosition += Vector3.Scale(new Vector3(d.x, d.y, 0f), dragMovement);
	}
}
