/*
 * Turns spell-table rows into cached skill configs, answers type, range and link questions about a
 * skill by its template number, and hands out pooled skill contexts. Every query, including
 * context creation, goes through the cached config lookup first, so an unknown number never
 * reaches the pool. Running contexts are indexed twice, by unique number and by their primary
 * controller object, and each Add call needs its matching Del call. Resource-dependency
 * descriptions are read from a static table on first use and shared by all callers. Init creates
 * the shared parent object that outlives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能控制器管理：技能配置（由技能表生成）、技能上下文的创建/回收，以及按唯一编号和主控制器对象查找运行中的技能
/// </summary>
public class SkillControllerContextManager
{
    /// <summary>
    /// Marks "no skill": the config lookup rejects it, and LinkSkill returns it when a row names no
    /// next skill.
    /// </summary>
    public static readonly int ErrorSkillTemplateID = -1;
    public static readonly string SkillControllerContextManagerHelperName = "SkillControllerContextManager";

    /// <summary>
    /// 技能主控制器对象的父节点
    /// </summary>
    public static GameObject mSkillControllerContextManagerHelperRef = null;

    /// <summary>
    /// Spell table distances and times are in hundredths of a world unit or second.
    /// </summary>
    public static readonly float SpellTableUnit = 0.01f;

    private static SkillControllerContextManager _mInstance = null;
    /// <summary>
    /// Created on first access; Init is not called here, so callers must call it themselves.
    /// </summary>
    public static SkillControllerContextManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillControllerContextManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Built lazily by BuildDependDict and shared by every instance; it stays null while the source
    /// table is missing.
    /// </summary>
    private static Dictionary<int, SkillResDepDesc> mSkillDependDict = null;

    /// <summary>
    /// Cache of built configs; only known skills are stored, so an unknown number reaches the spell
    /// table again on every lookup.
    /// </summary>
    private Dictionary<int, SkillControllerContextConfigData> mConfigDataDict = new Dictionary<int, SkillControllerContextConfigData>();
    /// <summary>
    /// Running contexts by UniqueID; a later context with the same id overwrites the earlier one.
    /// </summary>
    private Dictionary<int, SkillControllerContext> mInstanceDict = new Dictionary<int, SkillControllerContext>();
    /// <summary>
    /// Reverse index from a context's primary controller object back to its context.
    /// </summary>
    private Dictionary<GameObject, SkillControllerContext> mLookBackDict = new Dictionary<GameObject, SkillControllerContext>();

    public void Init()
    {
        // The static reference guards this, so repeated Init calls make only one helper;
        // DontDestroyOnLoad keeps it alive across scene loads.
        if (mSkillControllerContextManagerHelperRef == null)
        {
            mSkillControllerContextManagerHelperRef = new GameObject(SkillControllerContextManagerHelperName);
            UnityLayerAndTags.ProcessLogicGameObjectSetting(mSkillControllerContextManagerHelperRef, SkillControllerContextManagerHelperName);
            Object.DontDestroyOnLoad(mSkillControllerContextManagerHelperRef);
        }
    }

    #region Resource dependencies
    private static void BuildDependDict()
    {
        // Builds at most once; if the source table is still null it returns with the dictionary
        // null, and the next call tries again.
        if (mSkillDependDict != null || SkillResDependDesc.ResDependDesc == null)
        {
            return;
        }
        mSkillDependDict = new Dictionary<int, SkillResDepDesc>();
        foreach (SkillResDepDesc _desc in SkillResDependDesc.ResDependDesc)
        {
            // Null entries are skipped; when two entries share a TemplateID, the later one wins.
            if (_desc != null)
            {
                mSkillDependDict[_desc.TemplateID] = _desc;
            }
        }
    }

    public static bool HasDepend(int _skillTemplateID)
    {
        BuildDependDict();
        return mSkillDependDict != null && mSkillDependDict.ContainsKey(_skillTemplateID);
    }

    /// <summary>
    /// An unknown skill gets an empty description.
    /// </summary>
    public static SkillResDepDesc GetDepend(int _skillTemplateID)
    {
        BuildDependDict();
        SkillResDepDesc _desc;
        if (mSkillDependDict != null && mSkillDependDict.TryGetValue(_skillTemplateID, out _desc))
        {
            return _desc;
        }
        // A fresh empty object on every miss rather than null, so callers need no null check; only
        // HasDepend tells an unknown skill apart.
        return new SkillResDepDesc();
    }
    #endregion

    #region Config data
    /// <summary>
    /// The config of a skill, made once from its row of the spell table. Null for an unknown skill.
    /// </summary>
    public SkillControllerContextConfigData GetSkillControllerContextConfigData(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config;
        // The cache is read before the error-number test; the error number is never stored, so
        // this order does not change the result.
        if (mConfigDataDict.TryGetValue(_skillTemplateID, out _config))
        {
            return _config;
        }
        if (_skillTemplateID == ErrorSkillTemplateID)
        {
            return null;
        }
        SpellStruct3 _spell = ViSealedDB<SpellStruct3>.Data(_skillTemplateID);
        // A number with no spell-table row gives null and is not cached.
        if (_spell == null)
        {
            return null;
        }

        _config = new SkillControllerContextConfigData(_skillTemplateID, _spell.PrefabName);
        _config.BindSkillSpellData = _spell;
        _config.SkillName = _spell.NameID;
        _config.mSkillType = SkillControllerContextConfigData.SkillTypeTran(_spell.SkillType);
        // A NextSkill of 0 or less means no follow-up skill and is stored as ErrorSkillTemplateID.
        _config.LinkSkill = _spell.NextSkill > 0 ? _spell.NextSkill : ErrorSkillTemplateID;
        _config.TopPriorityTarget = SkillControllerContextConfigData.TargetFilterTypeTran(_spell.TgtSelect);
        _config.TargetFilterAffixValue = _spell.SelectValue;
        // Table distances are in hundredths: a CastRang of 350 gives a max distance of 3.5, while
        // 0 or less falls back to DefaultMaxAttackDis.
        _config.mMaxAttackDis = _spell.CastRang > 0 ? _spell.CastRang * SpellTableUnit : SkillControllerContextConfigData.DefaultMaxAttackDis;
        // The best distance never exceeds the max: with a max of 3.5 it is the smaller of 3.5 and
        // DefaultBestAttackDisMaxLimit.
        _config.mBestAttackDis = Mathf.Min(_config.mMaxAttackDis, SkillControllerContextConfigData.DefaultBestAttackDisMaxLimit);
        _config.mMinAttackDisLimit = _spell.CastLimitRang * SpellTableUnit;
        _config.AutoMove = _spell.Move != 0;
        _config.mManualForceExec = _spell.Manually != 0;
        // Times use the same scale, so a CD of 150 becomes a cool down of 1.5.
        _config.mSkillChantTime = _spell.SingTime * SpellTableUnit;
        _config.mSkillLeadingTime = _spell.LeadingTime * SpellTableUnit;
        _config.CoolDownTime = _spell.CD * SpellTableUnit;
        _config.SkillWeight = _spell.Weight;
        _config.ConditionType = SkillControllerContextConfigData.SkillConditionTypeTran(_spell.ConditionType);
        _config.ConditionValue = _spell.ConditionValue;
        _config.CostType = SkillControllerContextConfigData.SkillCostTypeTran(_spell.Cost);
        _config.CostValue = _spell.CostValue;
        // Both flags are derived from fields set above, so they must stay after the target and
        // type assignments.
        _config.IsSelf = SkillControllerContextConfigData.IsSelfSkill(_config.TopPriorityTarget);
        _config.IsFriendSkill = SkillControllerContextConfigData.IsFriendSkillType(_config.mSkillType);
        // Add cannot meet a duplicate key, because a cached number already returned at the top.
        mConfigDataDict.Add(_skillTemplateID, _config);
        return _config;
    }

    public SkillControllerContextConfigData GetSkillControllerContextConfigData(string _skillTemplateID)
    {
        int _id;
        // Text that does not parse as an int gives null, the same as an unknown skill.
        if (!int.TryParse(_skillTemplateID, out _id))
        {
            return null;
        }
        return GetSkillControllerContextConfigData(_id);
    }

    public bool Valid(int _skillTemplateID)
    {
        return GetSkillControllerContextConfigData(_skillTemplateID) != null;
    }

    /// <summary>
    /// These query methods all go through the cached lookup, so the first query for a skill builds
    /// its config; an unknown skill gets the fallback on the right of each conditional.
    /// </summary>
    public string GetSkillMainControllerName(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.SkillPrimaryControllerName : string.Empty;
    }

    public SkillControllerContextConfigData.SkillType SkillType(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.mSkillType : SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    }

    public bool FriendSkill(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null && _config.IsFriendSkill;
    }

    public int LinkSkill(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.LinkSkill : ErrorSkillTemplateID;
    }

    public float GetSkillBestAttarckRange(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.mBestAttackDis : SkillControllerContextConfigData.DefaultBestAttackDis;
    }

    public float GetSkillMaxAttackDistance(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.mMaxAttackDis : SkillControllerContextConfigData.DefaultMaxAttackDis;
    }

    public float GetSkillMinAttackDistanceLimit(int _skillTemplateID)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        return _config != null ? _config.mMinAttackDisLimit : SkillControllerContextConfigData.MinAttackDistanceLimit;
    }

    /// <summary>
    /// The AI's view of a skill; false for an unknown skill.
    /// </summary>
    public bool GetSkillConfigData(int _skillTemplateID, ref SkillControllerContextConfigData.SkillType _skillType,
        ref float _maxDistance, ref float _perfectDistance, ref bool _forceNewTarget, ref bool _autoMove, ref bool _manualForceExec,
        ref SkillControllerContextConfigData.TargetFilterType _topPriority, ref SkillControllerContextConfigData.TargetFilterType _subPriority,
        ref int _targetFilterAffix, ref float _minDistanceLimit)
    {
        // For an unknown skill it returns false before touching any ref argument, so the caller's
        // values stay as they were.
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        if (_config == null)
        {
            return false;
        }
        _skillType = _config.mSkillType;
        _maxDistance = _config.mMaxAttackDis;
        _perfectDistance = _config.mBestAttackDis;
        _forceNewTarget = _config.ForceNewTarget;
        _autoMove = _config.AutoMove;
        _manualForceExec = _config.ManualForceExec;
        _topPriority = _config.TopPriorityTarget;
        _subPriority = _config.SubPriorityTarget;
        _targetFilterAffix = _config.TargetFilterAffixValue;
        _minDistanceLimit = _config.mMinAttackDisLimit;
        return true;
    }

    /// <summary>
    /// A skill's config with its cool down and weight; false for an unknown skill.
    /// </summary>
    public bool GetSkillConfigData(int _skillTemplateID, ref SkillControllerContextConfigData _configData, ref float _coolDownTime, ref int _skillWeight)
    {
        SkillControllerContextConfigData _config = GetSkillControllerContextConfigData(_skillTemplateID);
        if (_config == null)
        {
            return false;
        }
        // This is the cached config object itself, shared with every other caller.
        _configData = _config;
        _coolDownTime = _config.CoolDownTime;
        _skillWeight = _config.SkillWeight;
        return true;
    }
    #endregion

    #region Instances
    /// <summary>
    /// A skill context from the pool, keyed by the skill's template number.
    /// </summary>
    public SkillControllerContext CreateSkillControllerContext(int _skillTemplateID)
    {
        // Validating first keeps unknown numbers away from the pool, whose key is the template
        // number as text.
        if (!Valid(_skillTemplateID))
        {
            return null;
        }
        SkillControllerContext _context = PoolManager.Instance.GetObject<SkillControllerContext>(_skillTemplateID.ToString());
        // A context without a primary controller counts as a failed creation.
        if (_context == null || _context.SkillPrimaryController == null)
        {
            return null;
        }
        return _context;
    }

    public void DiscardSkillControllerContext(SkillControllerContext _context)
    {
        // Null is ignored; this returns the context to the pool without touching either index
        // here.
        if (_context != null)
        {
            PoolManager.Instance.Discard<SkillControllerContext>(_context);
        }
    }

    /// <summary>
    /// Creates _count pooled contexts of the skill ahead of use and returns them to the pool.
    /// </summary>
    public void PreLoadSkill(int _skillTemplateID, int _count)
    {
        if (!Valid(_skillTemplateID))
        {
            return;
        }
        // All contexts are held until the loop ends, so none is back in the pool while the next
        // one is requested; a _count of 0 or less does nothing.
        List<SkillControllerContext> _list = new List<SkillControllerContext>();
        for (int i = 0; i < _count; ++i)
        {
            SkillControllerContext _context = PoolManager.Instance.GetObject<SkillControllerContext>(_skillTemplateID.ToString());
            if (_context == null)
            {
                // A null from the pool stops preloading early; those already taken are still
                // returned below.
                break;
            }
            _list.Add(_context);
        }
        for (int i = 0; i < _list.Count; ++i)
        {
            PoolManager.Instance.Discard<SkillControllerContext>(_list[i]);
        }
    }

    public void AddInInstanceDict(SkillControllerContext _context)
    {
        if (_context != null)
        {
            mInstanceDict[_context.UniqueID] = _context;
        }
    }

    public void DelFromInstanceDict(SkillControllerContext _context)
    {
        SkillControllerContext _registered;
        // The entry is removed only if it is this very context, so a newer context registered
        // under the same id keeps its entry.
        if (_context != null && mInstanceDict.TryGetValue(_context.UniqueID, out _registered) && _registered == _context)
        {
            mInstanceDict.Remove(_context.UniqueID);
        }
    }

    public void AddInLookBackDict(SkillControllerContext _context)
    {
        if (_context != null && _context.SkillPrimaryController != null)
        {
            mLookBackDict[_context.SkillPrimaryController] = _context;
        }
    }

    public void DelFromLookBackDict(SkillControllerContext _context)
    {
        // This removes whatever is stored under the controller object, without comparing it to
        // this context.
        if (_context != null && _context.SkillPrimaryController != null)
        {
            mLookBackDict.Remove(_context.SkillPrimaryController);
        }
    }

    public SkillControllerContext GetSkillControllerContext(int _uniqueID)
    {
        SkillControllerContext _context = null;
        mInstanceDict.TryGetValue(_uniqueID, out _context);
        return _context;
    }

    public SkillControllerContext GetSkillControllerContext(GameObject _primaryController)
    {
        SkillControllerContext _context = null;
        // A null controller gives null without any lookup.
        if (_primaryController != null)
        {
            mLookBackDict.TryGetValue(_primaryController, out _context);
        }
        return _context;
    }
    #endregion
}
