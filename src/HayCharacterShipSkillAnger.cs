/*
 * Keeps one anger value between zero and a configured maximum, plus a set of uint IDs registered
 * as casting. AddAnger(type) picks the amount for attacking, being hit or killing from the
 * SkillShipInfo and passes it to AddAnger(int), which clamps the result. While LockAnger is in
 * effect, AddAnger and ClearAnger change nothing, but FullAnger still fills the value.
 * SkillIsFired tests an ID in the set and can remove it in the same call.
 */
using System.Collections.Generic;

/// <summary>
/// 神兵怒气：攻击、被击与击杀时按配置增加，满怒气后可释放神兵技能；记录正在释放技能的角色，锁定时怒气不变
/// </summary>
public class HayCharacterShipSkillAnger
{
    public enum En_AddAngerType
    {
        en_AttackAdd,   //攻击敌方
        en_BruseAdd,    //被攻击
        en_KillAdd,     //击杀
    }

    private SkillShipInfo mInfo;
    private float mAnger = 0f;
    private bool mLocked = false;
    private HashSet<uint> mSkillPersons = new HashSet<uint>();

    public HayCharacterShipSkillAnger(SkillShipInfo _info)
    {
        // A null info is replaced by a default SkillShipInfo, so the later reads of MaxValue and
        // the add values always have an object to read from.
        mInfo = _info != null ? _info : new SkillShipInfo();
        mAnger = mInfo.InitValue;
    }

    private float MaxAnger
    {
        get { return mInfo.MaxValue; }
    }

    public void AddAnger(En_AddAngerType _type, int _skillID)
    {
        // _skillID is not read, so the amount depends only on the type; a value outside the three
        // cases adds nothing.
        switch (_type)
        {
            case En_AddAngerType.en_AttackAdd:
                AddAnger(mInfo.AttackAddValue);
                break;
            case En_AddAngerType.en_BruseAdd:
                AddAnger(mInfo.BeAttackAddValue);
                break;
            case En_AddAngerType.en_KillAdd:
                AddAnger(mInfo.KillAddValue);
                break;
        }
    }

    /// <summary>
    /// Adds anger up to the maximum; nothing changes while locked.
    /// </summary>
    public void AddAnger(int _value)
    {
        if (mLocked)
        {
            return;
        }
        // Clamps to the range 0 to MaxAnger. With a max of 100 and anger 90, adding 30 gives 100;
        // with anger 20, adding -50 gives 0.
        mAnger = System.Math.Max(0f, System.Math.Min(MaxAnger, mAnger + _value));
    }

    public void ClearAnger()
    {
        if (!mLocked)
        {
            mAnger = 0f;
        }
    }

    public void FullAnger()
    {
        // Does not check mLocked, so this fills the value even while the lock is on.
        mAnger = MaxAnger;
    }

    public bool IsFullAnger()
    {
        // A maximum of zero or less never counts as full, even when anger equals that maximum.
        return MaxAnger > 0 && mAnger >= MaxAnger;
    }

    public void GetCurAnger(ref float _cur, ref float _max)
    {
        _cur = mAnger;
        _max = MaxAnger;
    }

    public void LockAnger()
    {
        mLocked = true;
    }

    public void UnlockAnger()
    {
        mLocked = false;
    }

    /// <summary>
    /// A skill being cast that will give anger when it hits.
    /// </summary>
    public void AddSkillPerson(uint _skillID)
    {
        mSkillPersons.Add(_skillID);
    }

    public void RemoveSkillPerson(uint _skillID)
    {
        mSkillPersons.Remove(_skillID);
    }

    public void ClearSKillPerson()
    {
        mSkillPersons.Clear();
    }

    /// <summary>
    /// True while the skill is registered as cast; with _remove it is taken off at once.
    /// </summary>
    public bool SkillIsFired(uint _skillID, bool _remove)
    {
        bool _fired = mSkillPersons.Contains(_skillID);
        // With _remove true, a true result also removes the ID, so a second call for the same ID
        // returns false.
        if (_fired && _remove)
        {
            mSkillPersons.Remove(_skillID);
        }
        return _fired;
    }
}
