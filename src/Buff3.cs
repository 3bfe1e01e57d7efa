using UnityEngine;

/// <summary>
/// 战斗实体身上的一个Buff实例：来自Buff表的一行，记录施放者、目标、等级和结束时间；护盾类Buff可吸收伤害
/// </summary>
public class Buff3
{
    /// <summary>
    /// Buff表的时间以百分之一秒为单位
    /// </summary>
    public static readonly float TableTimeUnit = 0.01f;

    private static int mNextID = 1;

    private int mID = 0;
    private BuffStruct3 mInfo;
    private GameBattleEntity mTarget;
    private float mEndTime;
    private int mShield = 0;
    private bool mRunning = false;

    /// <summary>
    /// Buff表中的数据
    /// </summary>
    public BuffStruct3 Info
    {
        get { return mInfo; }
    }

    /// <summary>
    /// A buff that is not a debuff may be added even to an invincible target.
    /// </summary>
    public static bool IsAddBuff(BuffStruct3 _info)
    {
        return _info != null && _info.DeBuff != 1;
    }

    public int GetID()
    {
        return mID;
    }

    /// <summary>
    /// Puts the buff on the target for _time seconds (the table life time when _time is not
    /// positive); shield buffs start with their damage value as shield.
    /// </summary>
    public bool Start(BuffStruct3 _info, int _level, GameBattleEntity _caster, GameBattleEntity _target, float _time)
    {
        if (_info == null || _target == null)
        {
            return false;
        }
        mID = mNextID++;
        mInfo = _info;
        mTarget = _target;
        mEndTime = Time.time + (_time > 0f ? _time : _info.LifeTime * TableTimeUnit);
        mShield = Mathf.Abs(_info.DmgValue);
        mRunning = true;
        _target.AddBuff(this);
        return true;
    }

    /// <summary>
    /// Restarts the buff's time with the table life time given.
    /// </summary>
    public void ResetTime(int _lifeTime)
    {
        mEndTime = Time.time + _lifeTime * TableTimeUnit;
    }

    /// <summary>
    /// Takes the buff off its target.
    /// </summary>
    public void End()
    {
        if (!mRunning)
        {
            return;
        }
        mRunning = false;
        if (mTarget != null)
        {
            mTarget.RemoveBuff(this);
        }
    }

    /// <summary>
    /// The shield soaks up as much of the hp change as it still holds; the returned value moves
    /// the hp change toward zero by that much.
    /// </summary>
    public int AbosorbHP(int _hp)
    {
        int _absorbed = Mathf.Min(Mathf.Abs(_hp), mShield);
        mShield -= _absorbed;
        return _hp < 0 ? _absorbed : -_absorbed;
    }
}
