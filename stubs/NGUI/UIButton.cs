// Stand-in for NGUI's UIButton: calls its onClick delegates when clicked while enabled, and swaps its sprite by state.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[System.NonSerialized] UISprite mSprite;
	[System.NonSerialized] string mNormalSprite;

	/// Whether the button takes clicks: the component is enabled and its collider (if it has one) too.
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// The sprite shown in the normal state.
	public string normalSprite
	{
		get { if (!mInitDone) OnInit(); return mNormalSprite; }
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mSprite != null && mState == State.Normal) mSprite.spriteName = value;
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		mSprite = mWidget as UISprite;
		if (mSprite != null) mNormalSprite = mSprite.spriteName;
	}

	protected virtual void OnEnable()
	{
		if (!mInitDone) OnInit();
		if (!isEnabled) SetState(State.Disabled, true);
		else if (mState == State.Disabled) SetState(State.Normal, true);
	}

	protected virtual void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			try { EventDelegate.Execute(onClick); }
			finally { current = null; }
		}
	}
}
