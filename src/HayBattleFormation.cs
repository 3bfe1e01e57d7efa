using UnityEngine;

/// <summary>
/// 战斗阵型：当前的阵型状态（防守或集火）与切换阵型的冷却
/// </summary>
public class HayBattleFormation
{
    /// <summary>
    /// 切换阵型的冷却时长（秒）
    /// </summary>
    public static readonly float ChangeCdTime = 10f;

    private HayFormationStateBase mFormation;
    private EN_BATTLESTATE mState = EN_BATTLESTATE.EN_BATTLEGUARD;
    private float mCdEndTime = float.MinValue;

    public HayFormationStateBase GetFormation()
    {
        return mFormation;
    }

    public EN_BATTLESTATE State
    {
        get { return mState; }
    }

    /// <summary>
    /// Ends the current stance and starts the new one; with _useCd the next change waits for the
    /// cool down.
    /// </summary>
    public void ChangeFormation(EN_BATTLESTATE _state, bool _useCd)
    {
        if (mFormation != null)
        {
            mFormation.EndFormation();
        }
        mState = _state;
        if (_state == EN_BATTLESTATE.EN_BATTLEGUARD)
        {
            mFormation = new HayFormationStateGuardBehave();
        }
        else
        {
            mFormation = new HayFormationStateFireBehave();
        }
        mFormation.StartFormation();
        if (_useCd)
        {
            mCdEndTime = Time.time + ChangeCdTime;
        }
    }

    public bool IsCdOk()
    {
        return Time.time >= mCdEndTime;
    }

    /// <summary>
    /// The part of the cool down still to run, from 1 right after a change down to 0.
    /// </summary>
    public float CdValue()
    {
        if (IsCdOk())
        {
            return 0f;
        }
        return Mathf.Clamp01((mCdEndTime - Time.time) / ChangeCdTime);
    }

    public void Update()
    {
        if (mFormation != null)
        {
            mFormation.UpdateFormation();
        }
    }

    public void Clear()
    {
        if (mFormation != null)
        {
            mFormation.EndFormation();
            mFormation.Clear();
        }
        mFormation = null;
        mCdEndTime = float.MinValue;
    }
}
