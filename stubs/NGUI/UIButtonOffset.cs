// Stand-in for NGUI's UIButtonOffset: moves its target by an offset when hovered or pressed.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = Vector3.zero;
	public Vector3 pressed = new Vector3(2f, -2f);
	public float duration = 0.2f;

	Vector3 mPos;
	bool mStarted;

	protected virtual void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mPos = tweenTarget.localPosition;
	}

	protected virtual void OnDisable()
	{
		// Writes the start position back directly; NGUI instead sets it as the value of the
		// target's TweenPosition and disables that tween.
		if (mStarted && tweenTarget != null) tweenTarget.localPosition = mPos;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		Vector3 p = isPressed ? mPos + pressed : (UICamera.hoveredObject == gameObject ? mPos + hover : mPos);
		TweenPosition.Begin(tweenTarget.gameObject, duration, p).method = UITweener.Method.EaseInOut;
	}

	protected virtual void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		TweenPosition.Begin(tweenTarget.gameObject, duration, isOver ? mPos + hover : mPos).method = UITweener.Method.EaseInOut;
	}
}
