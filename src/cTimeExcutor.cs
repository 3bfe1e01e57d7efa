/*
 * Runs one timer as a coroutine, waiting either scaled seconds or a number of frames before each
 * call to the handler, and repeating while loop mode is set. When a run ends on its own, the
 * executor discards its own ID through TimeDispatcher, which recycles the component. A looping run
 * ends only through Discard, which calls ShutDown.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 时间延迟执行对象
/// </summary>
public class cTimeExcutor : MonoBehaviour
{
	private bool mLoopMode = false;
	private float mTimeTicker = 1.0f;
	private uint mFrameDeltaTicker = 1;

	private bool mIsInRunning = false;

	private uint mTimerUsedUniqueID = TimeDispatcher.ErrorUniqueTimerID;

	public void Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, uint FrameTicker = 1, bool LoopMode = false)
	{
		this.mLoopMode = LoopMode;
		this.mFrameDeltaTicker = FrameTicker;
		this.StartCoroutine(this.TimeTickerByFrame(eventHandle, _Timerevent));
	}

	public void Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, float TimeTicker = 1.0f, bool LoopMode = false)
	{
		this.mLoopMode = LoopMode;
		this.mTimeTicker = TimeTicker;
		this.StartCoroutine(this.TimeTickerByTime(eventHandle, _Timerevent));
	}

	public void ShutDown()
	{
		if (mIsInRunning)
		{
			StopAllCoroutines();
		}
		mIsInRunning = false;
	}

	public uint UniqueID
	{
		get
		{
			return mTimerUsedUniqueID;
		}
		set
		{
			// Write-once: the ID is stored only while it still equals ErrorUniqueTimerID, so later
			// assignments from the dispatcher are ignored.
			if (mTimerUsedUniqueID == TimeDispatcher.ErrorUniqueTimerID)
			{
				mTimerUsedUniqueID = value;
			}
		}
	}

	public bool IsRunning
	{
		get
		{
			return mIsInRunning;
		}
	}

	void OnDisable()
	{
		mIsInRunning = false; // 还在运行中执行Disable操作 跳出循环
	}

	/// <summary>
	/// 时间执行体被自动杀死
	/// </summary>
	private void AutoShutDownTimer()
	{
		TimeDispatcher.Instance.Discard(this.UniqueID);
	}

	private IEnumerator TimeTickerByTime(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent)
	{
		mIsInRunning = true;
		do
		{
			// WaitForSeconds follows scaled time; the handler receives Time.timeSinceLevelLoad.
			yield return new WaitForSeconds(this.mTimeTicker);
			eventHandle(Time.timeSinceLevelLoad, _Timerevent);
		} while (this.mLoopMode == true);
		mIsInRunning = false;
		AutoShutDownTimer();
	}

	private IEnumerator TimeTickerByFrame(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent)
	{
		mIsInRunning = true;
		do
		{
			// Waits mFrameDeltaTicker frames, at least one, before each call.
			uint frameWaited = 0;
			do
			{
				yield return null;
			} while (++frameWaited < this.mFrameDeltaTicker);
			eventHandle(Time.timeSinceLevelLoad, _Timerevent);
		} while (this.mLoopMode == true);
		mIsInRunning = false;
		AutoShutDownTimer();
	}
}
