// Stand-in for NGUI's UIDragScrollView: passes presses, drags and scrolls on its object to a scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	protected virtual void OnEnable()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null && NGUITools.GetActive(this)) scrollView.Drag();
	}

	void OnScroll(float delta)
	{
		if (scrollView != null && NGUITools.GetActive(this)) scrollView.Scroll(delta);
	}
}
