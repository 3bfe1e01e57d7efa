// Stand-in for NGUI's UICenterOnChild: springs a scroll view so that the chosen (or nearest) child sits in the middle of the view.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public float nextPageThreshold;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	protected virtual void Start() { Recenter(); }

	protected virtual void OnEnable()
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScrollView != null)
		{
			mScrollView.centerOnChild = this;
			mScrollView.onDragFinished = OnDragFinished;
		}
	}

	void OnDragFinished() { if (enabled) Recenter(); }

	/// Centres on the active child nearest to the middle of the view.
	public void Recenter()
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScrollView == null || mScrollView.panel == null) return;
		Vector3 center = PanelCenterWorld();
		float min = float.MaxValue;
		Transform closest = null;
		Transform trans = transform;
		// nextPageThreshold is never read in this stub; NGUI's Recenter uses it to move to the
		// next or previous child after a short drag.
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float sqr = (t.position - center).sqrMagnitude;
			if (sqr < min) { min = sqr; closest = t; }
		}
		CenterOn(closest, center);
	}

	public void CenterOn(Transform target)
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScrollView == null || mScrollView.panel == null) return;
		CenterOn(target, PanelCenterWorld());
	}

	Vector3 PanelCenterWorld()
	{
		UIPanel panel = mScrollView.panel;
		Vector4 cr = panel.finalClipRegion;
		return panel.cachedTransform.TransformPoint(new Vector3(cr.x, cr.y, 0f));
	}

	void CenterOn(Transform target, Vector3 panelCenter)
	{
		// A null target, which Recenter passes when no child is active, returns early here and
		// keeps the old centred object without calling onCenter; NGUI clears the centred object
		// and calls onCenter with null.
		if (target == null || mScrollView == null) return;
		mCenteredObject = target.gameObject;
		Transform panelTrans = mScrollView.panel.cachedTransform;
		Vector3 cp = panelTrans.InverseTransformPoint(target.position);
		Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
		Vector3 localOffset = cp - cc;
		if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
		if (!mScrollView.canMoveVertically) localOffset.y = 0f;
		localOffset.z = 0f;
		SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}
