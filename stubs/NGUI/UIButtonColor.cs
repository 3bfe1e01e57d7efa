// Stand-in for NGUI's UIButtonColor: tints its target widget by the button state (normal, hover, pressed, disabled).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	protected Color mDefaultColor;
	protected bool mInitDone;
	protected UIWidget mWidget;
	protected State mState = State.Normal;

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		mDefaultColor = mWidget != null ? mWidget.color : Color.white;
	}

	protected virtual void Awake() { if (!mInitDone) OnInit(); }

	protected virtual void OnPress(bool isPressed)
	{
		if (!isEnabled) return;
		SetState(isPressed ? State.Pressed : (UICamera.hoveredObject == gameObject ? State.Hover : State.Normal), false);
	}

	protected virtual void OnHover(bool isOver)
	{
		if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false);
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
		if (mWidget == null) return;
		// The widget colour is set at once here, so duration and instant change nothing; NGUI's
		// UIButtonColor instead tweens the colour with TweenColor over duration unless instant is
		// true.
		switch (state)
		{
			case State.Hover: mWidget.color = hover; break;
			case State.Pressed: mWidget.color = pressed; break;
			case State.Disabled: mWidget.color = disabledColor; break;
			default: mWidget.color = mDefaultColor; break;
		}
	}
}
