// Stand-in for NGUI's UIToggle: a checkbox or, with a group number, one of a set of radio buttons; calls onChange when its state changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public UIWidget activeSprite;
	public bool invertSpriteState;
	public bool startsActive;
	public bool instantTween;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted;

	/// The state: before Start it is the starting state, afterwards setting it changes the toggle (and its group).
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	protected virtual void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		bool instant = instantTween;
		instantTween = true;
		Set(startsActive);
		instantTween = instant;
	}

	protected virtual void OnClick()
	{
		if (enabled && UICamera.currentTouchID != -2) value = !value;
	}

	/// Changes the state: turning on clears the others of the group; onChange is called with current set.
	public void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = invertSpriteState ? (state ? 0f : 1f) : (state ? 1f : 0f);
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			foreach (UIToggle t in list.ToArray())
				if (t != this && t != null && t.group == group && t.value) t.Set(false);
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = invertSpriteState ? (state ? 0f : 1f) : (state ? 1f : 0f);
		if (current == null)
		{
			UIToggle tog = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = tog; }
		}
	}
}
