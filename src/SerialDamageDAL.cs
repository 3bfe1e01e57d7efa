using System;
using UnityEngine;

/// <summary>
/// 连击计数：每次命中加一并通知界面显示；超过间隔未命中则连击中断
/// </summary>
public class SerialDamageDAL
{
    /// <summary>
    /// 两次命中的最长间隔（秒）
    /// </summary>
    public static readonly float SerialInterval = 2.0f;

    private static SerialDamageDAL _mInstance = null;
    public static SerialDamageDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SerialDamageDAL();
            }
            return _mInstance;
        }
    }

    private Action<int> mOnSerialChanged;
    private int mSerialCount = 0;
    private float mLastHitTime = float.MinValue;

    public void Start(Action<int> _onSerialChanged)
    {
        mOnSerialChanged = _onSerialChanged;
        mSerialCount = 0;
    }

    public void End()
    {
        mOnSerialChanged = null;
        mSerialCount = 0;
    }

    /// <summary>
    /// One more hit in the combo.
    /// </summary>
    public void Exec()
    {
        mSerialCount++;
        mLastHitTime = Time.time;
        if (mOnSerialChanged != null)
        {
            mOnSerialChanged(mSerialCount);
        }
    }

    /// <summary>
    /// Breaks the combo once the interval has passed without a hit.
    /// </summary>
    public void ExecTime()
    {
        if (mSerialCount > 0 && Time.time - mLastHitTime > SerialInterval)
        {
            mSerialCount = 0;
        }
    }
}
