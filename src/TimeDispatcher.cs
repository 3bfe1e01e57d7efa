/*
 * Pools timer executor components on one persistent helper object and hands out numeric IDs for
 * delayed or repeating callbacks. A Timer call pops an idle executor, adding a new component when
 * the stack is empty. It gives the executor an ID, records it in the in-use dictionary, copies the
 * settings into the optional event object and starts the executor's coroutine. Discard, called by
 * user code or by an executor whose run has ended, removes the entry, stops and disables the
 * executor and parks it in a discard list. The helper's Update moves parked executors back to the
 * idle stack, so a discarded executor can be reused only from the next helper update on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TimeDispatcher : iMemoryEventInterface
{
	/// <summary>
	/// Returned by both Timer overloads when no handler is given. Discard ignores it because the
	/// counter never produces 0, and cTimeExcutor uses it to mean that no ID has been assigned yet.
	/// </summary>
	public const uint ErrorUniqueTimerID = 0;	// 错误的definer

	/// <summary>
	/// 自动化处理丢弃对象
	/// </summary>
	private static List<cTimeExcutor> mDiscardTimerList = new List<cTimeExcutor>();
	/// <summary>
	/// 堆栈 - 可用定时器执行对象
	/// </summary>
	private static Stack<cTimeExcutor> mAvailableObject = new Stack<cTimeExcutor>();
	/// <summary>
	/// 正在被使用定时器执行对象 真正的执行对象 DEFINER作为唯一的标记
	/// </summary>
	private static Dictionary<uint, cTimeExcutor> mUsedTimerDict = new Dictionary<uint, cTimeExcutor>();
	/// <summary>
	/// Each read of TimerUniqueID increments this counter before returning it, so the first ID
	/// handed out is 101.
	/// </summary>
	private static uint mTimerGlobalUniqueIDIndex = 100;

	#region Instance
	public static readonly string mTimerObjectName = "Timer";

	private static GameObject mTimerHelperObjectRef = null;
	private static TimeDispatcherHelper mTimeDispatcherHelperRef = null; // 纯MONO执行体 进行辅助

	private static TimeDispatcher _mInstance = null;
	public static TimeDispatcher Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new TimeDispatcher();

				// 场景根节点
				mTimerHelperObjectRef = new GameObject(mTimerObjectName);
				mTimeDispatcherHelperRef = mTimerHelperObjectRef.AddComponent<TimeDispatcherHelper>();
				mTimeDispatcherHelperRef.mTimeDispatcherRef = _mInstance;

				UnityLayerAndTags.ProcessLogicGameObjectSetting(mTimerHelperObjectRef, mTimerObjectName);
				GameObject mGameChiefDispatcherObj = cGameChiefDispatcher.Instance.mGameChiefDispatcherObj;
				if (mGameChiefDispatcherObj != null)
				{
					mTimerHelperObjectRef.transform.parent = mGameChiefDispatcherObj.transform;
				}
			}
			return _mInstance;
		}
	}
	#endregion

	#region ReUsedTimerDefiner
	public delegate void TimerEvent(float time, TimerEventObject _Timerevent);

	/// <summary>
	/// When the increment reaches uint.MaxValue the counter restarts at 100, so IDs cycle from 100
	/// to uint.MaxValue - 1 and never equal ErrorUniqueTimerID.
	/// </summary>
	public uint TimerUniqueID
	{
		get
		{
			mTimerGlobalUniqueIDIndex++;
			mTimerGlobalUniqueIDIndex = mTimerGlobalUniqueIDIndex == uint.MaxValue ? 100 : mTimerGlobalUniqueIDIndex;
			return mTimerGlobalUniqueIDIndex; // 经过一定对的时间以后 就会从头开始使用
		}
	}
	/// <summary>
	/// 按帧数间隔执行的定时器
	/// </summary>
	/// <param name="eventHandle"></param>
	/// <param name="FrameTicker"></param>
	/// <param name="LoopMode"></param>
	public uint Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, uint FrameTicker = 1, bool LoopMode = false)
	{
		if (eventHandle == null)
		{
			return ErrorUniqueTimerID;
		}

		if (LoopMode == true)
		{
			FrameTicker = Math.Max(1, FrameTicker);
		}
		else
		{
			FrameTicker = Math.Max(0, FrameTicker);
		}

		if (mAvailableObject.Count == 0)
		{ // 场景需要新的定时器
			this.CreateNewTimerExcutorInstance();
		}

		// The executor's UniqueID setter stores a value only while the ID is unset, so a recycled
		// executor keeps the ID from its first use. The dictionary key and the return value are
		// read back from the executor, not taken from the counter.
		cTimeExcutor mTagRobot = mAvailableObject.Pop();
		mTagRobot.UniqueID = TimerUniqueID;
		mUsedTimerDict.Add(mTagRobot.UniqueID, mTagRobot);

		if (_Timerevent != null)
		{
			_Timerevent.mUniqueTimerID = mTagRobot.UniqueID;
			_Timerevent.mFrameDeltaTicker = FrameTicker;
			_Timerevent.mIsLoopMode = LoopMode;
		}

		mTagRobot.enabled = true;
		mTagRobot.Timer(eventHandle, _Timerevent, FrameTicker, LoopMode);
		return mTagRobot.UniqueID;
	}

	public uint Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, float TimeTicker = 1.0f, bool LoopMode = false)
	{
		if (eventHandle == null)
		{
			return ErrorUniqueTimerID;
		}
		TimeTicker = Math.Max(0, TimeTicker); // 小于0 自动变为0

		if (mAvailableObject.Count == 0)
		{ // 场景需要新的定时器
			this.CreateNewTimerExcutorInstance();
		}

		cTimeExcutor mTagRobot = mAvailableObject.Pop();
		mTagRobot.UniqueID = TimerUniqueID;
		mUsedTimerDict.Add(mTagRobot.UniqueID, mTagRobot);

		if (_Timerevent != null)
		{
			_Timerevent.mUniqueTimerID = mTagRobot.UniqueID;
			_Timerevent.mTimeTicker = TimeTicker;
			_Timerevent.mIsLoopMode = LoopMode;
		}

		mTagRobot.enabled = true;

		// A zero delay goes to the frame overload, because the literals bind to its uint
		// parameter. Looping then fires every frame, and a one-shot fires once after one frame.
		// For example, Timer(h, e, 0f, true) behaves like Timer(h, e, 1u, true).
		if (TimeTicker == 0)
		{
			if (LoopMode)
			{
				mTagRobot.Timer(eventHandle, _Timerevent, 1, LoopMode); // 等效帧执行
			}
			else
			{
				mTagRobot.Timer(eventHandle, _Timerevent, 0); // 时间事件为0的帧数执行一遍之后就销毁
			}
		}
		else
		{ // 大于0以上的时间
			mTagRobot.Timer(eventHandle, _Timerevent, TimeTicker, LoopMode);
		}

		return mTagRobot.UniqueID;
	}

	/// <summary>
	/// 丢弃回收一个对象
	/// </summary>
	/// <param name="UniqueID"></param>
	public void Discard(uint UniqueID)
	{
		// Unknown IDs are ignored, including ErrorUniqueTimerID and IDs that were already
		// discarded, so a second Discard for the same ID does nothing.
		if (mUsedTimerDict.ContainsKey(UniqueID) == false)
		{
			return;
		}
		cTimeExcutor mTimerExcutor = mUsedTimerDict[UniqueID];
		mUsedTimerDict.Remove(UniqueID);

		// When an executor discards itself at the end of its coroutine, IsRunning is already
		// false, so ShutDown is skipped.
		if (mTimerExcutor.IsRunning)
		{
			mTimerExcutor.ShutDown();
		}

		mTimerExcutor.enabled = false;
		// The executor is parked here rather than pushed straight onto the idle stack;
		// AutoProcessDiscardTimer returns it on the helper's next Update.
		mDiscardTimerList.Add(mTimerExcutor);
	}
	#endregion

	private void CreateNewTimerExcutorInstance()
	{
		cTimeExcutor robotScript = mTimerHelperObjectRef.AddComponent<cTimeExcutor>();
		robotScript.enabled = false;
		mAvailableObject.Push(robotScript);
	}

	public void AutoProcessDiscardTimer()
	{
		if (mDiscardTimerList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < mDiscardTimerList.Count; i++)
		{
			cTimeExcutor mTimerExcutor = mDiscardTimerList[i];
			mAvailableObject.Push(mTimerExcutor);
		}
		mDiscardTimerList.Clear();
	}
}

public class TimeDispatcherHelper : MonoBehaviour
{
	public TimeDispatcher mTimeDispatcherRef;

	void Update()
	{
		if (mTimeDispatcherRef != null)
		{
			mTimeDispatcherRef.AutoProcessDiscardTimer();
		}
	}
}

/// <summary>
/// 计时器辅助器  对外的函数机口  对象池技术
/// </summary>
public class TimerEventCreater
{
	public static T Timer<T>() where T : TimerEventObject, new()
	{
		return SimpleObjectPoolManager.Instance.GetObject<T>(16, 16, 0);
	}

	public static void Discard<T>(T _obj) where T : TimerEventObject, new()
	{
		SimpleObjectPoolManager.Instance.Discard<T>(_obj);
	}
}
