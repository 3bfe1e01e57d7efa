/*
 * Counts a duration down, calls onIntervalUpdate every callBackIntervalTime seconds, then calls
 * onIntervalFinish once and removes itself. Add and Add2 differ only in the type of timeCount.
 * Scaled mode runs in Update with Time.time, and ignoring the time scale switches to LateUpdate
 * with Time.realtimeSinceStartup; each method returns early when the other mode is active.
 */
using UnityEngine;

/// <summary>
/// 数值自动变化的脚本
/// </summary>
public class UITimeInterval : MonoBehaviour
{
	public delegate void OnIntervalUpdate(UITimeInterval ti);

	public OnIntervalUpdate onIntervalUpdate = null;

	public delegate void OnIntervalFinish(UITimeInterval ti);

	public OnIntervalFinish onIntervalFinish = null;

	private float mTimeCount = 0;
	private float mCallBackIntervalTime = 0;

	private bool mIsBegin = false;

	private float mLastTime = 0;

	private object mData = null;

	public object Data
	{
		get { return mData; }
		set { mData = value; }
	}

	private bool mIsIgnoreTimeScale = false;

	private object mData2 = null;

	public object Data2
	{
		get { return mData2; }
		set { mData2 = value; }
	}

	public static UITimeInterval Add(GameObject target, long timeCount, float callBackIntervalTime, OnIntervalUpdate callback, OnIntervalFinish onFinish = null, object data = null, object data2 = null, bool mIsIgnoreTimeScale = false)
	{
		UITimeInterval ti = Util_Component.AddComponent<UITimeInterval>(target);
		ti.onIntervalUpdate = callback;
		ti.mCallBackIntervalTime = callBackIntervalTime;
		ti.mTimeCount = timeCount;
		ti.mIsBegin = true;
		ti.mLastTime = !mIsIgnoreTimeScale ? Time.time : Time.realtimeSinceStartup;
		ti.onIntervalFinish = onFinish;
		ti.mData = data;
		ti.mData2 = data2;
		ti.mIsIgnoreTimeScale = mIsIgnoreTimeScale;
		return ti;
	}

	public static UITimeInterval Add2(GameObject target, float timeCount, float callBackIntervalTime, OnIntervalUpdate callback, OnIntervalFinish onFinish = null, object data = null, object data2 = null, bool mIsIgnoreTimeScale = false)
	{
		UITimeInterval ti = Util_Component.AddComponent<UITimeInterval>(target);
		ti.onIntervalUpdate = callback;
		ti.mCallBackIntervalTime = callBackIntervalTime;
		ti.mTimeCount = timeCount;
		ti.mIsBegin = true;
		ti.mLastTime = !mIsIgnoreTimeScale ? Time.time : Time.realtimeSinceStartup;
		ti.onIntervalFinish = onFinish;
		ti.mData = data;
		ti.mData2 = data2;
		ti.mIsIgnoreTimeScale = mIsIgnoreTimeScale;
		return ti;
	}

	/// <summary>
	/// Removes the component at once without calling onIntervalFinish.
	/// </summary>
	public void Stop()
	{
		DestroyImmediate(this);
	}

	void LateUpdate()
	{
		if (!mIsBegin)
		{
			return;
		}
		if (!mIsIgnoreTimeScale)
		{
			return;
		}

		if (Time.realtimeSinceStartup - mLastTime >= mCallBackIntervalTime)
		{
			// Counts whole intervals elapsed and drops the remainder, because mLastTime resets to
			// now. Example: interval 1, 2.5 s passed, count 2. Then t is 2 and count becomes 0,
			// the first update callback runs, the finish check succeeds and the component is
			// destroyed, so the second callback does not run.
			int t = (int)((Time.realtimeSinceStartup - mLastTime) / mCallBackIntervalTime);
			mTimeCount -= (mCallBackIntervalTime * t);
			mLastTime = Time.realtimeSinceStartup;

			for (int j = 0; j < t; j++)
			{
				if (onIntervalUpdate != null)
				{
					onIntervalUpdate(this);
				}

				if (mTimeCount <= 0)
				{
					mIsBegin = false;
					if (onIntervalFinish != null)
					{
						onIntervalFinish(this);
						onIntervalFinish = null;
					}
					DestroyImmediate(this);
					return;
				}
			}
		}
	}

	void Update()
	{
		if (!mIsBegin)
		{
			return;
		}
		if (mIsIgnoreTimeScale)
		{
			return;
		}

		if (Time.time - mLastTime >= mCallBackIntervalTime)
		{
			// Scaled mode subtracts the actual elapsed time and fires at most one update per
			// frame, even when several intervals have passed.
			mTimeCount -= (Time.time - mLastTime);
			mLastTime = Time.time;

			if (onIntervalUpdate != null)
			{
				onIntervalUpdate(this);
			}

			if (mTimeCount <= 0)
			{
				mIsBegin = false;
				if (onIntervalFinish != null)
				{
					onIntervalFinish(this);
					onIntervalFinish = null;
				}
				DestroyImmediate(this);
			}
		}
	}

}
