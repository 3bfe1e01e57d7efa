// Stand-in for NGUI's UITweener: the base of the Tween* components, which move a value from 'from' to 'to' over the engine's frames and then call onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	/// The tween whose onFinished delegates are running.
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public bool steeperCurves;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;
	/// Frames to wait before the tween starts moving (the game's frame skip).
	public int _skipFpsCount;

	bool mStarted;
	float mStartTime;
	float mDuration;
	float mAmountPerDelta = 1000f;
	float mFactor;
	List<EventDelegate> mTemp;

	/// How much the factor moves a second; its sign gives the direction.
	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	protected virtual void Start() { Update(); }

	protected virtual void Update()
	{
		if (_skipFpsCount > 0 && !mStarted)
		{
			--_skipFpsCount;
			return;
		}
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += (duration == 0f) ? 1f : amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this)
			{
				UITweener before = current;
				current = this;
				try
				{
					if (onFinished != null)
					{
						mTemp = onFinished;
						onFinished = new List<EventDelegate>();
						EventDelegate.Execute(mTemp);
						// Delegates added during the call are kept after the old ones (one-shots are gone).
						for (int i = 0; i < mTemp.Count; ++i)
						{
							EventDelegate ed = mTemp[i];
							if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed);
						}
						mTemp = null;
					}
					if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
						eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
				}
				finally { current = before; }
			}
		}
		else Sample(mFactor, false);
	}

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

	protected virtual void OnDisable() { mStarted = false; }

	/// Applies the value at the factor, shaped by the method.
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn)
		{
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
			if (steeperCurves) val *= val;
		}
		else if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
			if (steeperCurves) { val = 1f - val; val = 1f - val * val; }
		}
		else if (method == Method.EaseInOut)
		{
			const float pi2 = Mathf.PI * 2f;
			val = val - Mathf.Sin(val * pi2) / pi2;
			if (steeperCurves)
			{
				val = val * 2f - 1f;
				float sign = Mathf.Sign(val);
				val = 1f - Mathf.Abs(val);
				val = 1f - val * val;
				val = sign * val * 0.5f + 0.5f;
			}
		}
		else if (method == Method.BounceIn) val = BounceLogic(val);
		else if (method == Method.BounceOut) val = 1f - BounceLogic(1f - val);
		OnUpdate(val, isFinished);
	}

	static float BounceLogic(float val)
	{
		if (val < 0.363636f) val = 7.5685f * val * val;
		else if (val < 0.727272f) { val -= 0.545454f; val = 7.5625f * val * val + 0.75f; }
		else if (val < 0.909090f) { val -= 0.818181f; val = 7.5625f * val * val + 0.9375f; }
		else { val -= 0.9545454f; val = 7.5625f * val * val + 0.984375f; }
		return val;
	}

	/// Plays the tween forward (or in reverse) from where it is.
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
		Update();
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// Goes back to the start (the 'to' end when playing in reverse), to run again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// Adds (or reuses) the tween of the type on the object, set to run from the start over the duration.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp != null && comp.tweenGroup != 0)
		{
			comp = null;
			foreach (T t in go.GetComponents<T>())
				if (t != null && t.tweenGroup == 0) { comp = t; break; }
		}
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}
}
