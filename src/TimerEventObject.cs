/*
 * Adds timer settings to an event: a time interval defaulting to 1, a frame count, a loop flag and
 * an ID, each exposed through a read-only property.
 */
using UnityEngine;

public class TimerEventObject : BaseEventObject
{
    public float mTimeTicker=1f;
    public uint mFrameDeltaTicker;
    public bool mIsLoopMode;
    public uint mUniqueTimerID;

	/// <summary>  
	/// 构造函数  
	/// </summary>  
	public TimerEventObject()
    {
    }

	

    public float TimeTicker
    {
        get { return mTimeTicker; }
    }

    public uint FrameTicker
    {
        get { return mFrameDeltaTicker; }
    }

    public bool IsLoop
    {
        get { return mIsLoopMode; }
    }

    public uint UniqueID
    {
        get { return mUniqueTimerID; }
    }

}
