/*
 * Keeps one character's skill-selection state: available skills grouped by Type, an ordered skill
 * chain with a step cursor, a player-locked skill, boss HP and time refresh conditions, and a
 * countdown between casts. SetLinkSubScript maps a chosen skill to the chain's current step, and
 * only SubScriptPlus moves that step, wrapping to 0. EndPlaySkill restarts the countdown that
 * UpdateNextSkillTime lowers and IsFinshDelaTime tests. UnBind clears the collections, the lock
 * and the counters, but keeps the identity, the boss and manual flags and the countdown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色的技能选择数据：按类型分组的可用技能、技能连招链、锁定（手动指定）的技能、首领的血量/时间触发条件，以及技能间隔
/// </summary>
public class GameSkillHandle
{
    private ulong mUniqueID;
    private uint mRoleTemplate;
    private bool mIsHero;
    private bool mIsBoss = false;
    private bool mIsManual = false;
    /// <summary>
    /// IsManual is true only when mIsManual is set and this flag is not.
    /// </summary>
    private bool mIsAutoManual = false;
    /// <summary>
    /// Cleared by Lock; otherwise changed only through SetExecutedFail.
    /// </summary>
    private bool mExecutedFail = false;
    private bool mPlaying = false;

    /// <summary>
    /// 0 means nothing is locked; IsLock tests exactly this.
    /// </summary>
    private int mLockSkillTemplate = 0;
    private int mLockSkillType = 0;
    private int mBufferSkillId = 0;

    /// <summary>
    /// The key is GameSkillData.Type; AddTypeSkills appends without checking for duplicates.
    /// </summary>
    private Dictionary<int, List<GameSkillData>> mTypeSkills = new Dictionary<int, List<GameSkillData>>();
    private List<GameSkillData> mSkillLinks = new List<GameSkillData>();
    /// <summary>
    /// Index of the chain step to cast next; reset to 0 whenever the chain is replaced or cleared.
    /// </summary>
    private int mLinkSubScript = 0;
    private float mLinkEndTime = 0f;

    private List<RefreshCondition> mHpPercents = new List<RefreshCondition>();
    private List<TimeRefreshCondition> mTimePercents = new List<TimeRefreshCondition>();

    private float mNmMaxAtkLength = 0f;
    private float mNextSkillDelay = 0f;

    /// <summary>
    /// 本轮已释放的技能数
    /// </summary>
    public int m_nExcuSkillCount = 0;
    /// <summary>
    /// 正在释放的技能
    /// </summary>
    public GameSkillData m_pCurPreskillData = null;

    public GameSkillHandle(ulong _uniqueID, uint _roleTemplate, bool _isHero)
    {
        mUniqueID = _uniqueID;
        mRoleTemplate = _roleTemplate;
        mIsHero = _isHero;
    }

    public ulong UniqueID { get { return mUniqueID; } }
    public uint RoleTemplate { get { return mRoleTemplate; } }
    public bool IsHero { get { return mIsHero; } }
    public bool IsBoss { get { return mIsBoss; } }
    /// <summary>
    /// 玩家手动控制（非自动战斗）
    /// </summary>
    public bool IsManual { get { return mIsManual && !mIsAutoManual; } }
    /// <summary>
    /// 守护友方（受保护的NPC）
    /// </summary>
    public bool IsGuardFriend
    {
        // True when the friend lookup finds no character for this ID and the handle is not a hero.
        get { return cCharacterManager.Instance.GetFriendCharacter(mUniqueID) == null && !mIsHero; }
    }

    public bool IsLock { get { return mLockSkillTemplate != 0; } }
    public int LockSkillTemplate { get { return mLockSkillTemplate; } }
    /// <summary>
    /// 锁定技能的类型（0 为未锁定）
    /// </summary>
    public int LockSkillType { get { return mLockSkillType; } }

    public Dictionary<int, List<GameSkillData>> TypeSkills { get { return mTypeSkills; } }
    public List<GameSkillData> SkillLinks { get { return mSkillLinks; } }
    public List<RefreshCondition> HpPercents { get { return mHpPercents; } }
    public List<TimeRefreshCondition> ListTimePercents { get { return mTimePercents; } }

    public void SetIsBoss(bool _isBoss) { mIsBoss = _isBoss; }
    public void SetManual(bool _manual) { mIsManual = _manual; }
    public void SetAutoManual(bool _auto) { mIsAutoManual = _auto; }
    public void SetExecutedFail(bool _fail) { mExecutedFail = _fail; }

    /// <summary>
    /// Locks the skill chosen by the player; its type comes from the spell table.
    /// </summary>
    public void Lock(int _skillTemplate)
    {
        mLockSkillTemplate = _skillTemplate;
        SpellStruct3 _spell = ViSealedDB<SpellStruct3>.Data(_skillTemplate);
        // An ID missing from the spell table still locks, but with type 0.
        mLockSkillType = _spell != null ? _spell.SkillType : 0;
        // A new lock starts without the previous failure flag; UnLock does not touch it.
        mExecutedFail = false;
    }

    public void UnLock()
    {
        mLockSkillTemplate = 0;
        mLockSkillType = 0;
    }

    public int GetBufferSkillId() { return mBufferSkillId; }
    public void SetBufferSkillId(int _skillID) { mBufferSkillId = _skillID; }

    #region Type skills
    public void AddTypeSkills(GameSkillData _data)
    {
        if (_data == null)
        {
            return;
        }
        List<GameSkillData> _list;
        if (!mTypeSkills.TryGetValue(_data.Type, out _list))
        {
            _list = new List<GameSkillData>();
            mTypeSkills.Add(_data.Type, _list);
        }
        _list.Add(_data);
    }

    public void ClearTypeSkills()
    {
        mTypeSkills.Clear();
    }
    #endregion

    #region Skill chain
    public void SetSkillLinks(List<GameSkillData> _links)
    {
        // Copies the list, so later edits to the caller's list do not change the chain. _links
        // must be non-null, because the List copy constructor throws on null.
        mSkillLinks = new List<GameSkillData>(_links);
        mLinkSubScript = 0;
    }

    public void ClearLinks()
    {
        mSkillLinks.Clear();
        mLinkSubScript = 0;
    }

    /// <summary>
    /// True while the chain has a step left to cast.
    /// </summary>
    public bool LinkExist
    {
        get { return mSkillLinks.Count > 0 && mLinkSubScript < mSkillLinks.Count; }
    }

    /// <summary>
    /// The skill to cast for the selected one: a skill of the chain gives the chain's current
    /// step, any other skill itself.
    /// </summary>
    public int SetLinkSubScript(GameSkillData _selectData, int _type)
    {
        if (_selectData == null)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
        // Example: with chain 101, 102, 103 and the cursor at 1, selecting 103 returns 102 and
        // selecting 200 returns 200. Neither call moves the cursor.
        if (mSkillLinks.Count > 0 && mSkillLinks.Exists(x => x.ID == _selectData.ID))
        {
            // A cursor at or past the end restarts at the first step.
            if (mLinkSubScript >= mSkillLinks.Count)
            {
                mLinkSubScript = 0;
            }
            return mSkillLinks[mLinkSubScript].ID;
        }
        return _selectData.ID;
    }

    public void SetLinkEndTime()
    {
        mLinkEndTime = Time.time;
    }

    public void SubScriptPlus()
    {
        mLinkSubScript++;
        // With three steps the cursor runs 0, 1, 2, 0; with an empty chain it returns to 0 at
        // once.
        if (mLinkSubScript >= mSkillLinks.Count)
        {
            mLinkSubScript = 0;
        }
    }
    #endregion

    #region Boss refresh conditions
    public void SetHpPercents(List<RefreshCondition> _conditions)
    {
        // Keeps the caller's list itself, not a copy, so ClearHpPercents also empties that list.
        mHpPercents = _conditions != null ? _conditions : new List<RefreshCondition>();
    }

    public void ClearHpPercents()
    {
        mHpPercents.Clear();
    }

    public void SetTimePercents(List<TimeRefreshCondition> _conditions)
    {
        mTimePercents = _conditions != null ? _conditions : new List<TimeRefreshCondition>();
    }

    public void ClearTimePercents()
    {
        mTimePercents.Clear();
    }
    #endregion

    #region Normal attack and skill interval
    public void SetNmMaxAtkLengh(float _length)
    {
        mNmMaxAtkLength = _length;
    }

    public float NmMaxAtkLength()
    {
        return mNmMaxAtkLength;
    }

    public void BeginPlaySkill()
    {
        mPlaying = true;
    }

    /// <summary>
    /// After a skill, the next one waits for the configured public interval.
    /// </summary>
    public void EndPlaySkill()
    {
        mPlaying = false;
        // The interval is the constant times SpellTableUnit; for example, 10 and 0.1 give 1.0,
        // which UpdateNextSkillTime counts down.
        mNextSkillDelay = ConstValue.VALUE_SkillPublicCD.Value * SkillControllerContextManager.SpellTableUnit;
    }

    public bool IsFinshDelaTime()
    {
        // Starts at 0, so a skill is allowed before the first EndPlaySkill; a negative remainder
        // also counts as finished.
        return mNextSkillDelay <= 0f;
    }

    public void UpdateNextSkillTime(float _deltaTime)
    {
        // Not clamped: the value keeps falling below 0 until EndPlaySkill sets it again.
        mNextSkillDelay -= _deltaTime;
    }
    #endregion

    /// <summary>
    /// Releases everything the handle holds.
    /// </summary>
    public void UnBind()
    {
        ClearTypeSkills();
        ClearLinks();
        ClearHpPercents();
        ClearTimePercents();
        UnLock();
        m_pCurPreskillData = null;
        m_nExcuSkillCount = 0;
        mBufferSkillId = 0;
    }
}
