// Stand-in for NGUI's IgnoreTimeScale: a behaviour that measures the real time between its updates.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mRealTime;
	float mRealDelta;
	bool mStarted;

	/// The real time since the last call, at most one second.
	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		if (!mStarted) { mStarted = true; mRealTime = now; mRealDelta = 0f; }
		else { mRealDelta = Mathf.Clamp(now - mRealTime, 0f, 1f); mRealTime = now; }
		return mRealDelta;
	}
}
