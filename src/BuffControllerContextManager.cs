/*
 * Central registry for buffs. A config is built on first request from the buff's BuffStruct3 table
 * row and cached by template id, and Valid, which depends on that config, gates creation,
 * preloading and RequestBuffToTarget. Contexts come from PoolManager under the template id as text
 * and go back through DiscardBuffControllerContext. Running contexts are found through two
 * dictionaries, one by unique id and one by main-controller GameObject, which callers fill and
 * clear with the Add and Del pairs. Resource dependencies are indexed statically on the first
 * query.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buff控制器管理：Buff配置、Buff上下文的创建/回收，按唯一编号和主控制器对象查找运行中的Buff，以及向目标施加Buff
/// </summary>
public class BuffControllerContextManager
{
    public static readonly int ErrorBuffTemplateID = -1;
    public static readonly string BuffControllerContextManagerHelperName = "BuffControllerContextManager";

    /// <summary>
    /// Buff主控制器对象的父节点
    /// </summary>
    public static GameObject mBuffControllerContextManagerHelperRef = null;

    private static BuffControllerContextManager _mInstance = null;
    public static BuffControllerContextManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new BuffControllerContextManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Null until the first HasDepend or GetDepend call, then built once from
    /// BuffResDependDesc.ResDependDesc.
    /// </summary>
    private static Dictionary<int, BuffResDepDesc> mBuffDependDict = null;

    /// <summary>
    /// Buff configs by template number; a template without a config cannot be created.
    /// </summary>
    private Dictionary<int, BuffControllerContextConfigData> mConfigDataDict = new Dictionary<int, BuffControllerContextConfigData>();
    private Dictionary<int, BuffControllerContext> mInstanceDict = new Dictionary<int, BuffControllerContext>();
    private Dictionary<GameObject, BuffControllerContext> mLookBackDict = new Dictionary<GameObject, BuffControllerContext>();
    /// <summary>
    /// Unique buff ids start at 1 and only grow; nothing here resets them.
    /// </summary>
    private int mNextBuffUniqueID = 1;

    public void Init()
    {
        // Guarded so that repeat calls keep a single helper; DontDestroyOnLoad keeps it through
        // scene loads.
        if (mBuffControllerContextManagerHelperRef == null)
        {
            mBuffControllerContextManagerHelperRef = new GameObject(BuffControllerContextManagerHelperName);
            UnityLayerAndTags.ProcessLogicGameObjectSetting(mBuffControllerContextManagerHelperRef, BuffControllerContextManagerHelperName);
            Object.DontDestroyOnLoad(mBuffControllerContextManagerHelperRef);
        }
    }

    #region Resource dependencies
    private static void BuildDependDict()
    {
        // Once built, the index is never rebuilt; while the source table is null, each call tries
        // again.
        if (mBuffDependDict != null || BuffResDependDesc.ResDependDesc == null)
        {
            return;
        }
        mBuffDependDict = new Dictionary<int, BuffResDepDesc>();
        foreach (BuffResDepDesc _desc in BuffResDependDesc.ResDependDesc)
        {
            if (_desc != null)
            {
                // If two entries share a TemplateID the later one wins; null entries are skipped.
                mBuffDependDict[_desc.TemplateID] = _desc;
            }
        }
    }

    public static bool HasDepend(int _buffTemplateID)
    {
        BuildDependDict();
        return mBuffDependDict != null && mBuffDependDict.ContainsKey(_buffTemplateID);
    }

    /// <summary>
    /// An unknown buff gets an empty description.
    /// </summary>
    public static BuffResDepDesc GetDepend(int _buffTemplateID)
    {
        BuildDependDict();
        BuffResDepDesc _desc;
        if (mBuffDependDict != null && mBuffDependDict.TryGetValue(_buffTemplateID, out _desc))
        {
            return _desc;
        }
        // A new object on every call, so only HasDepend tells whether a real description exists.
        return new BuffResDepDesc();
    }
    #endregion

    #region Config data
    /// <summary>
    /// The config of a buff, made once from its row of the buff table (as the skills' from the spell
    /// table). Null for an unknown buff.
    /// </summary>
    public BuffControllerContextConfigData GetBuffControllerContextConfigData(int _buffTemplateID)
    {
        BuffControllerContextConfigData _config = null;
        if (mConfigDataDict.TryGetValue(_buffTemplateID, out _config))
        {
            return _config;
        }
        BuffStruct3 _buff = ViSealedDB<BuffStruct3>.GetData(_buffTemplateID);
        if (_buff == null)
        {
            // Unknown ids are not cached, so each lookup of one queries the table again.
            return null;
        }
        _config = new BuffControllerContextConfigData();
        _config.BuffTemplateID = _buffTemplateID;
        // A null prefab name becomes string.Empty, and any nonzero Control means the buff takes
        // control.
        _config.BuffControllerName = _buff.PrefabName ?? string.Empty;
        _config.BuffNeedControlCharacter = _buff.Control != 0;
        mConfigDataDict.Add(_buffTemplateID, _config);
        return _config;
    }

    public BuffControllerContextConfigData GetBuffControllerContextConfigData(string _buffTemplateID)
    {
        int _id;
        // Text that is not an int gives null instead of throwing; "1001" looks up template 1001.
        if (!int.TryParse(_buffTemplateID, out _id))
        {
            return null;
        }
        return GetBuffControllerContextConfigData(_id);
    }

    public bool Valid(int _buffTemplateID)
    {
        // As a side effect this builds and caches the config.
        return GetBuffControllerContextConfigData(_buffTemplateID) != null;
    }

    public string GetBuffMainControllerName(int _buffTemplateID)
    {
        BuffControllerContextConfigData _config = GetBuffControllerContextConfigData(_buffTemplateID);
        return _config != null ? _config.BuffControllerName : string.Empty;
    }

    /// <summary>
    /// True for a buff that takes control of the character it is attached to.
    /// </summary>
    public bool BuffNeedControl(int _buffTemplateID)
    {
        BuffControllerContextConfigData _config = GetBuffControllerContextConfigData(_buffTemplateID);
        return _config != null && _config.BuffNeedControlCharacter;
    }
    #endregion

    #region Instances
    /// <summary>
    /// A buff context from the pool, keyed by the buff's template number, under the given unique id.
    /// </summary>
    public BuffControllerContext CreateBuffControllerContext(int _buffTemplateID, int _buffUniqueID)
    {
        if (!Valid(_buffTemplateID))
        {
            return null;
        }
        // The pool key is the template id as decimal text, so template 1001 uses key "1001".
        BuffControllerContext _context = PoolManager.Instance.GetObject<BuffControllerContext>(_buffTemplateID.ToString());
        // A context that has no main controller object is not handed out.
        if (_context == null || _context.MainController == null)
        {
            return null;
        }
        // Only the unique id is set; entering the context in the lookup dictionaries is left to
        // the caller.
        _context.mUniqueBuffControllerContextID = _buffUniqueID;
        return _context;
    }

    public void DiscardBuffControllerContext(BuffControllerContext _context)
    {
        if (_context != null)
        {
            PoolManager.Instance.Discard<BuffControllerContext>(_context);
        }
    }

    /// <summary>
    /// Creates _count pooled contexts of the buff ahead of use and returns them to the pool.
    /// </summary>
    public void PreLoadBuff(int _buffTemplateID, int _count)
    {
        if (!Valid(_buffTemplateID))
        {
            return;
        }
        List<BuffControllerContext> _list = new List<BuffControllerContext>();
        // Every object is taken before any is returned, so the pool ends up holding _count
        // distinct objects instead of reusing one; the loop stops early if the pool yields null.
        for (int i = 0; i < _count; ++i)
        {
            BuffControllerContext _context = PoolManager.Instance.GetObject<BuffControllerContext>(_buffTemplateID.ToString());
            if (_context == null)
            {
                break;
            }
            _list.Add(_context);
        }
        for (int i = 0; i < _list.Count; ++i)
        {
            PoolManager.Instance.Discard<BuffControllerContext>(_list[i]);
        }
    }

    /// <summary>
    /// Attaches a new instance of the buff, owned by the given skill, to the target character.
    /// </summary>
    public bool RequestBuffToTarget(ulong _attackerID, ulong _targetID, int _skillTemplateID, int _skillUniqueID, int _buffTemplateID)
    {
        if (!Valid(_buffTemplateID))
        {
            return false;
        }
        // Any group is searched; a missing or dead target, or one without a hit receiver, refuses
        // the buff.
        iCharacterControllerBaseInterface _target = cCharacterManager.Instance.GetCharacterInAllGroup(_targetID);
        if (_target == null || _target.IsDead || _target.HitedReceiverAgent == null)
        {
            return false;
        }
        // An id is used up only after every check passes; the first buff requested gets 1.
        int _buffUniqueID = mNextBuffUniqueID++;
        // A true result reports only that the attach was passed to the target's hit receiver.
        _target.HitedReceiverAgent.AttachBuffToCharacter(_buffTemplateID, _skillUniqueID, _buffUniqueID, false);
        return true;
    }

    public bool ValidInstance(int _buffUniqueID)
    {
        return mInstanceDict.ContainsKey(_buffUniqueID);
    }

    public void AddInInstanceDict(BuffControllerContext _context)
    {
        if (_context != null)
        {
            // The indexer overwrites any context already held under the same UniqueID.
            mInstanceDict[_context.UniqueID] = _context;
        }
    }

    public void DelFromInstanceDict(BuffControllerContext _context)
    {
        BuffControllerContext _registered;
        // Removes the entry only when it is this very context, so an old context discarded after
        // its id was reused cannot remove the newer one.
        if (_context != null && mInstanceDict.TryGetValue(_context.UniqueID, out _registered) && _registered == _context)
        {
            mInstanceDict.Remove(_context.UniqueID);
        }
    }

    public void AddInLookBackDict(BuffControllerContext _context)
    {
        if (_context != null && _context.MainController != null)
        {
            // Keyed by the main controller object; a later context with the same object replaces
            // the earlier one.
            mLookBackDict[_context.MainController] = _context;
        }
    }

    public void DelFromLookBackDict(BuffControllerContext _context)
    {
        if (_context != null && _context.MainController != null)
        {
            // Removes by key, whichever context registered that object.
            mLookBackDict.Remove(_context.MainController);
        }
    }

    public BuffControllerContext GetBuffControllerContext(int _buffUniqueID)
    {
        BuffControllerContext _context = null;
        // Null when the id is not registered.
        mInstanceDict.TryGetValue(_buffUniqueID, out _context);
        return _context;
    }

    public BuffControllerContext GetBuffControllerContext(GameObject _mainController)
    {
        BuffControllerContext _context = null;
        // A null key would throw in Dictionary, and a destroyed GameObject compares equal to null
        // in Unity, so both give null here.
        if (_mainController != null)
        {
            mLookBackDict.TryGetValue(_mainController, out _context);
        }
        return _context;
    }
    #endregion
}
