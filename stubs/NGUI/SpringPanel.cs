// Stand-in for NGUI's SpringPanel: springs a panel's position to a target over frames, keeping its clip region in place.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	protected virtual void Start()
	{
		mPanel = GetComponent<UIPanel>();
	}

	protected virtual void Update() { AdvanceTowardsPosition(); }

	/// One step of the spring; at the target it stops and calls onFinished.
	protected virtual void AdvanceTowardsPosition()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		float delta = Time.unscaledDeltaTime;
		bool trigger = false;
		Transform trans = transform;
		Vector3 before = trans.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
			trigger = true;
		}
		trans.localPosition = after;
		Vector3 offset = after - before;
		if (mPanel != null)
		{
			Vector2 cr = mPanel.clipOffset;
			cr.x -= offset.x;
			cr.y -= offset.y;
			mPanel.clipOffset = cr;
		}
		if (trigger && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}

	/// Starts springing the object (which holds the panel) to the local position.
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
