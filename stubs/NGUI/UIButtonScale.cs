// Stand-in for NGUI's UIButtonScale: scales its target when hovered or pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted;

	protected virtual void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	protected virtual void OnDisable()
	{
		// Writes the start scale back directly; NGUI instead sets it as the value of the target's
		// TweenScale and disables that tween.
		if (mStarted && tweenTarget != null) tweenTarget.localScale = mScale;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		Vector3 s = isPressed ? Vector3.Scale(mScale, pressed) : (UICamera.hoveredObject == gameObject ? Vector3.Scale(mScale, hover) : mScale);
		TweenScale.Begin(tweenTarget.gameObject, duration, s).method = UITweener.Method.EaseInOut;
	}

	protected virtual void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
	}
}
