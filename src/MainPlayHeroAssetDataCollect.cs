/*
 * Holds two unrelated pieces: a table of build-identification constants and feature switches, and
 * a pooled collector that gathers the assets one character template needs. The collector starts
 * from the template id and walks the configuration tables: character to skills, skills to bound
 * buffs, skills and buffs to effects, and skills to attack objects. Each asset name is checked
 * against the local resource list and registered once per type and name, in a per-type dictionary
 * and in a flat list. Registered units can be locked all at once, one by one as their loads
 * finish, or left unlocked so that small ones of the background types can be handed out by
 * GetBackendLoadAssets. Clean unlocks and discards every unit; it runs at the start of each
 * non-zero build, on release and on Reset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only static readonly fields: build identifiers, version-control text blocks and boolean
/// switches, with nothing computed at runtime.
/// </summary>
public class PublishVersion {
	public static readonly ulong  Version_Diff                    = 123225;                 /////<差量版本号
	public static readonly int  BuildTimestamp                   = 1487266910;                   ///编译时间戳
	public static readonly int SVN_Client                        = 123225;                           /////客户端SVN版本
	public static readonly int SVN_Data                          = 123224;                            //////数据SVN版本
	/// <summary>
	/// Each of these three strings is a fixed multi-line text block built by concatenation: a
	/// leading space and newline, then lines each ending in \r\n, closed by a blank line.
	/// </summary>
	public static readonly string SvnInfo_Client ="" +
        " \n"+
        "Path: .\r\n"+
        "Working Copy Root Path: I:\\taiwan_1123\\Program\r\n"+
        "URL: svn://svn.example/repo/game_android/Client/Assets\r\n"+
        "Relative URL: ^/game_android/Client/Assets\r\n"+
        "Repository Root: svn://svn.example/repo\r\n"+
        "Repository UUID: 4211e4f1-a992-4951-8eca-55d5f88fa183\r\n"+
        "Revision: 123225\r\n"+
        "Node Kind: directory\r\n"+
        "Schedule: normal\r\n"+
        "Last Changed Author: user_a\r\n"+
        "Last Changed Rev: 123225\r\n"+
        "Last Changed Date: 2017-02-16 17:16:54 +0800 (周四, 16 二月 2017)\r\n"+
        "\r\n";
	public static readonly string SvnInfo_DataVIS ="" +
        " \n"+
        "Path: .\r\n"+
        "Working Copy Root Path: I:\\taiwan_1123\\Program\r\n"+
        "URL: svn://svn.example/repo/game_android/Binaries/Data\r\n"+
        "Relative URL: ^/game_android/Binaries/Data\r\n"+
        "Repository Root: svn://svn.example/repo\r\n"+
        "Repository UUID: 4211e4f1-a992-4951-8eca-55d5f88fa183\r\n"+
        "Revision: 123225\r\n"+
        "Node Kind: directory\r\n"+
        "Schedule: normal\r\n"+
        "Last Changed Author: user_b\r\n"+
        "Last Changed Rev: 123224\r\n"+
        "Last Changed Date: 2017-02-16 16:51:33 +0800 (周四, 16 二月 2017)\r\n"+
        "\r\n";
	public static readonly string SvnInfo_DataVIB ="" +
        " \n"+
        "Path: .\r\n"+
        "Working Copy Root Path: I:\\taiwan_1123\\Program\r\n"+
        "URL: svn://svn.example/repo/game_android/Binaries/Data/BinaryStream\r\n"+
        "Relative URL: ^/game_android/Binaries/Data/BinaryStream\r\n"+
        "Repository Root: svn://svn.example/repo\r\n"+
        "Repository UUID: 4211e4f1-a992-4951-8eca-55d5f88fa183\r\n"+
        "Revision: 123225\r\n"+
        "Node Kind: directory\r\n"+
        "Schedule: normal\r\n"+
        "Last Changed Author: user_b\r\n"+
        "Last Changed Rev: 123224\r\n"+
        "Last Changed Date: 2017-02-16 16:51:33 +0800 (周四, 16 二月 2017)\r\n"+
        "\r\n";
	public static readonly int  Version_Main                     = 2;  //<主版本号
	public static readonly int  Version_Aux                      = 0;   //[PublishVersion/RES_VERSION]///资源版本号
	/// <summary>
	/// This literal is written by hand and matches Version_Main, Version_Aux and Version_Diff
	/// joined by dots (2, 0, 123225 give "2.0.123225"), so it must be edited together with those
	/// fields.
	/// </summary>
	public static readonly string VersionMessage                  = "2.0.123225"; //版本介绍
	public static readonly bool OnlyDisplayOutNetDebugServer     = true;   //<在登陆界面只显示外网版本
	public static readonly bool FroceEneableExceptionLogModule   = false;   //<强制开启汇报到RES的功能
	public static readonly bool ShowLevelDebugWnd                = false;   //<关卡debug面板
	public static readonly bool EnableNewUserGuide               = false;   //<使用新的用户引导系统
	public static readonly bool DisplayVersionInfo               = true;         ///////<显示版本信息
	public static readonly string PackagePublishDate              = "日期:2017年02月16日 时间:17时41分"; /////<打包发布的日期时间
	public static readonly string PackagePublishCate              = "" ; ///////<标记是否推送版本
	public static readonly bool AndroidUsingOBB                   = true;   //////<安卓是否使用OBB
}

/// <summary>
/// 角色主玩资产数据收集类
/// </summary>

public class HeroEntityRelevantDataCollect : iSimpleManagedObjectInterface {
    
    /// <summary>
    /// Character template id; 0 makes BuildEntityRelevantAsset return at once without clearing what
    /// is already collected.
    /// </summary>
    public uint EntityTemplate;
    public float EnterBattleTimeMark = float.MinValue;
    
    //以资源类型及名字字符串作为索引
    private Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>> EntityRelevantAssetDict = new Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>>();
    //为了方便清理实例化的HeroEntityRelevantDataUnit对象
    private List<HeroEntityRelevantDataUnit> EntityRelevantAssetList = new List<HeroEntityRelevantDataUnit>();
    
    /// <summary>
    /// The four asset types that may be loaded in the background. The contents are copied into
    /// BackendLoadTypeDict on the first IsBackendLoadType call, so changing the array's elements
    /// after that call has no effect on the check.
    /// </summary>
    public static readonly ResType[] BackendLoadTypes = new ResType[] {
        ResType.T_Inner_SkillPrimaryController,
        ResType.T_Inner_BuffController,
        ResType.T_SkillEffect,
        ResType.T_Skill_AttackObject
    };
    
    /// <summary>
    /// 后台加载的资产类型字典--用于资产类型判断
    /// </summary>
    private static Dictionary<ResType, ResType> BackendLoadTypeDict = null;
    
    /// <summary>
    /// 缓存后台加载的最大限制
    /// </summary>
    private static float mBackendLoadMaxSize = 0f;
    
    /// <summary>
    /// 构建角色主玩资产数据
    /// </summary>
    public void BuildEntityRelevantAsset(bool _lockAsset) {
        // This return comes before Clean, so a zero template leaves any earlier collection and its
        // locks in place.
        if (EntityTemplate == 0u) {
            return;
        }
        //先重置
        Clean();
        // The model prefab is registered with size float.MaxValue, which is above any limit. It is
        // also not a background type, so GetBackendLoadAssets never returns it.
        string _assetName = cCharacterManager.Instance.GetCharacterConfigPrefabName(EntityTemplate);
        if (!string.IsNullOrEmpty(_assetName) && LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_NPC)) {
            AddAsset(ResType.T_NPC, _assetName, float.MaxValue);
        }
        // All four dictionaries act as sets (every value is 1u): they remove duplicate ids and
        // names before lookup. AddAsset also ignores a repeated name within the same type.
        Dictionary<int, uint> _mainControllerDependDict = new Dictionary<int, uint>();
        Dictionary<int, uint> _buffControllerDependDict = new Dictionary<int, uint>();
        Dictionary<string, uint> _skillEffectDependDict = new Dictionary<string, uint>();
        Dictionary<string, uint> _skillAttackObjectsDependDict = new Dictionary<string, uint>();
        
        //查询配表
        if (cCharacterManager.HasDepend(EntityTemplate)) {
            CharacterResDepDesc _char_config = cCharacterManager.GetDepend(EntityTemplate);
            if (_char_config.Config != null) {
                //技能配置
                if (_char_config.Config.BindSkills != null && _char_config.Config.BindSkills.Length > 0) {
                    // BindSkills is indexed by slot, then by group, then holds skill ids; all of
                    // them are flattened into one set. For example, {{101,102},{102,103}} in one
                    // slot yields 101, 102 and 103, each once.
                    int _len = _char_config.Config.BindSkills.Length;
                    for (int i = 0; i < _len; ++i) {
                        int[][] _slot_binded_skills = _char_config.Config.BindSkills[i];
                        if (_slot_binded_skills != null && _slot_binded_skills.Length > 0) {
                            foreach(int[] _skill in _slot_binded_skills) {
                                foreach(int _skill_id in _skill) {
                                    if (_mainControllerDependDict.ContainsKey(_skill_id)) {
                                        continue;
                                    }
                                    _mainControllerDependDict.Add(_skill_id, 1u);
                                }
                            }
                        }
                    }
                }
                //出生技能
                if (_char_config.Config.BornSkill > 0) {
                    // Born and sprint skills are added only when positive and go into the same
                    // set, so an id already bound to a slot is not added twice.
                    if (!_mainControllerDependDict.ContainsKey(_char_config.Config.BornSkill)) {
                        _mainControllerDependDict.Add(_char_config.Config.BornSkill, 1u);
                    }
                }
                //冲刺技能
                if (_char_config.Config.SprintSkill > 0) {
                    if (!_mainControllerDependDict.ContainsKey(_char_config.Config.SprintSkill)) {
                        _mainControllerDependDict.Add(_char_config.Config.SprintSkill, 1u);
                    }
                }
            }
        }
        if (_mainControllerDependDict.Count > 0) {
            foreach(KeyValuePair<int, uint> _kvp in _mainControllerDependDict) {
                // First pass: map each skill id to its main controller asset name. Ids with no
                // name, or whose name fails the local check, are skipped silently.
                _assetName = SkillControllerContextManager.Instance.GetSkillMainControllerName(_kvp.Key);
                if (string.IsNullOrEmpty(_assetName)) {
                    continue;
                }
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Inner_SkillPrimaryController)) {
                    continue;
                }
                //不要添加对技能主控制器的强锁
                AddAsset(ResType.T_Inner_SkillPrimaryController, _assetName, 0f);
            }
        }
        // Second pass: collect the buff ids bound to each valid skill config. It must finish
        // before the buff-controller pass below, which reads only this set.
        if (_mainControllerDependDict.Count > 0) {
            foreach(KeyValuePair<int, uint> _kvp in _mainControllerDependDict) {
                if (!SkillControllerContextManager.Instance.Valid(_kvp.Key))
                {
                    continue;
                }
                
                SkillControllerContextConfigData _skill_config = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(_kvp.Key);
                if (_skill_config == null)
                {
                    continue;
                }
                
                if (_skill_config.BindBuffs == null) {
                    continue;
                }
                if (_skill_config.BindBuffs.Length <= 0) {
                    continue;
                }
                //将绑定的buff加入到buff收集器
                for (int i = 0; i < _skill_config.BindBuffs.Length; ++i) {
                    if (_buffControllerDependDict.ContainsKey(_skill_config.BindBuffs[i])) {
                        continue;
                    }
                    _buffControllerDependDict.Add(_skill_config.BindBuffs[i], 1u);
                }
            }
        }
        if (_buffControllerDependDict.Count > 0) {
            foreach(KeyValuePair<int, uint> _kvp in _buffControllerDependDict) {
                // Buff ids become controller asset names under the same rules as skills. Size 0
                // keeps these controllers within any positive background-load limit.
                _assetName = BuffControllerContextManager.Instance.GetBuffMainControllerName(_kvp.Key);
                if (string.IsNullOrEmpty(_assetName)) {
                    continue;
                }
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Inner_BuffController)) {
                    continue;
                }
                //不要添加对Buff主控制器的强锁
                AddAsset(ResType.T_Inner_BuffController, _assetName, 0f);
            }
        }
        //先收集技能相关的依赖资源（特效，弹道等）
        if (_mainControllerDependDict.Count > 0) {
            foreach(KeyValuePair<int, uint> _kvp in _mainControllerDependDict) {
                // Skill effects and the buff effects gathered next share one name set, so an
                // effect used by both a skill and a buff is registered once.
                if (SkillControllerContextManager.HasDepend(_kvp.Key)) {
                    SkillResDepDesc _skill_resource = SkillControllerContextManager.GetDepend(_kvp.Key);
                    if (_skill_resource.Effects != null && _skill_resource.Effects.Length > 0) {
                        foreach(ResDepDesc _dep_desc in _skill_resource.Effects) {
                            if (_skillEffectDependDict.ContainsKey(_dep_desc.ResName)) {
                                continue;
                            }
                            _skillEffectDependDict.Add(_dep_desc.ResName, 1u);
                        }
                    }
                }
            }
        }
        //再收集BUFF相关的依赖资源
        if (_buffControllerDependDict.Count > 0) {
            foreach(KeyValuePair<int, uint> _kvp in _buffControllerDependDict) {
                if (BuffControllerContextManager.HasDepend(_kvp.Key)) {
                    BuffResDepDesc _buff_resourece = BuffControllerContextManager.GetDepend(_kvp.Key);
                    if (_buff_resourece.Effects != null && _buff_resourece.Effects.Length > 0) {
                        foreach(ResDepDesc _dep_desc in _buff_resourece.Effects) {
                            if (_skillEffectDependDict.ContainsKey(_dep_desc.ResName)) {
                                continue;
                            }
                            _skillEffectDependDict.Add(_dep_desc.ResName, 1u);
                        }
                    }
                }
            }
        }
        //假定特效的大小为100
        if (_skillEffectDependDict.Count > 0) {
            // Effects get a fixed size of 100, so they qualify for background loading only when
            // BackendLoadMaxSize is at least 100. With a limit of 50, every effect is excluded;
            // with 200, every unlocked effect is included.
            foreach(KeyValuePair<string, uint> _kvp in _skillEffectDependDict) {
                _assetName = _kvp.Key;
                if (string.IsNullOrEmpty(_assetName)) {
                    continue;
                }
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_SkillEffect)) {
                    continue;
                }
                AddAsset(ResType.T_SkillEffect, _assetName, 100f);
            }
        }
        //最后收集技能投射物
        if (_mainControllerDependDict.Count > 0) {
            // Attack objects are taken from skill dependencies only; buffs contribute effects but
            // no attack objects.
            foreach(KeyValuePair<int, uint> _kvp in _mainControllerDependDict) {
                if (SkillControllerContextManager.HasDepend(_kvp.Key)) {
                    SkillResDepDesc _skill_resource = SkillControllerContextManager.GetDepend(_kvp.Key);
                    if (_skill_resource.AttackObjects != null && _skill_resource.AttackObjects.Length > 0) {
                        foreach(ResDepDesc _dep_desc in _skill_resource.AttackObjects) {
                            if (_skillAttackObjectsDependDict.ContainsKey(_dep_desc.ResName)) {
                                continue;
                            }
                            _skillAttackObjectsDependDict.Add(_dep_desc.ResName, 1u);
                        }
                    }
                }
            }
        }
        //假定投射物的大小为100
        if (_skillAttackObjectsDependDict.Count > 0) {
            foreach(KeyValuePair<string, uint> _kvp in _skillAttackObjectsDependDict) {
                // Same fixed size of 100 as effects, with the same limit behaviour.
                _assetName = _kvp.Key;
                if (string.IsNullOrEmpty(_assetName)) {
                    continue;
                }
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Skill_AttackObject)) {
                    continue;
                }
                AddAsset(ResType.T_Skill_AttackObject, _assetName, 100f);
            }
        }
        // With false, every unit stays unlocked until MarkEntityRelevantAssets runs or
        // EntityRelevantAssetReadyEvent locks it individually.
        if (_lockAsset) {
            MarkEntityRelevantAssets();
        }
    }
    
    /// <summary>
    /// 释放角色主玩资产
    /// </summary>
    public void ReleaseEntityRelevantAsset() {
        // Unlocks and discards every unit; EntityTemplate is kept, so a later
        // BuildEntityRelevantAsset call rebuilds for the same template.
        Clean();
    }

    /// <summary>
    /// 锁定角色主玩相关联资产
    /// </summary>
    public void MarkEntityRelevantAssets() {
        LockAssets();
    }
    
    /// <summary>
    /// 在资源载入完成的时候
    /// 锁定尚未锁定的角色主玩相关资源
    /// </summary>
    public void EntityRelevantAssetReadyEvent(ResType _assetType, string _assetName) {
        // Only assets already collected under exactly this type and name are affected; anything
        // else, or an empty collector, is ignored.
        if (_assetType == ResType.T_UnkownType) {
            return;
        }
        if (string.IsNullOrEmpty(_assetName)) {
            return;
        }
        if (EntityRelevantAssetList.Count == 0) {
            return;
        }
        Dictionary<string, HeroEntityRelevantDataUnit> _asset_dict = null;
        if (EntityRelevantAssetDict.TryGetValue(_assetType, out _asset_dict) == true && _asset_dict != null) {
            HeroEntityRelevantDataUnit _asset_unit = null;
            if (_asset_dict.TryGetValue(_assetName, out _asset_unit) == true) {
                if (_asset_unit == null) {
                    return;
                }
                // Units already flagged locked are skipped, so a repeated ready event does not
                // call Lock again on the same unit.
                if (_asset_unit.AssetPoolLocked == true) {
                    return;
                }
                _asset_unit.Lock();
            }
        }
    }
    
    /// <summary>
    /// 获取那些没有被锁定实例
    /// 并且不是太大的（支持设置最大大小），以便实现支持后台载入的功能
    /// </summary>
    public List<HeroEntityRelevantDataUnit> GetBackendLoadAssets() {
        // Returns null rather than an empty list, both when nothing is collected and when nothing
        // qualifies, so callers must test for null.
        if (EntityRelevantAssetList.Count == 0) {
            return null;
        }
        List<HeroEntityRelevantDataUnit> _loader_list = null;
        for (int i = 0; i < EntityRelevantAssetList.Count; ++i) {
            HeroEntityRelevantDataUnit _asset_data = EntityRelevantAssetList[i];
            // A unit qualifies only if it is unlocked, not larger than BackendLoadMaxSize, and of
            // a background type. For example, with a limit of 150, an unlocked controller (size 0)
            // and an unlocked effect (size 100) pass, while the model (float.MaxValue) does not.
            if (_asset_data.AssetPoolLocked) {
                continue;
            }
            if (_asset_data.AssetSize > BackendLoadMaxSize) {
                continue;
            }
            if (!IsBackendLoadType(_asset_data.AssetType)) {
                continue;
            }
            if (_loader_list == null) {
                _loader_list = new List<HeroEntityRelevantDataUnit>();
            }
            _loader_list.Add(_asset_data);
        }
        return _loader_list;
    }
    
    /// <summary>
    /// 锁定实例
    /// </summary>
    private void LockAssets() {
        if (EntityRelevantAssetList.Count == 0) {
            return;
        }
        for (int i = 0; i < EntityRelevantAssetList.Count; ++i) {
            HeroEntityRelevantDataUnit _asset_unit = EntityRelevantAssetList[i];
            // Each call touches only units not yet flagged locked, so calling it after partial
            // locking by ready events locks just the remainder.
            if (_asset_unit.AssetPoolLocked) {
                continue;
            }
            _asset_unit.Lock();
        }
    }
    
    /// <summary>
    /// 解锁实例
    /// </summary>
    private void UnlockAssets() {
        if (EntityRelevantAssetList.Count == 0) {
            return;
        }
        for (int i = 0; i < EntityRelevantAssetList.Count; ++i) {
            HeroEntityRelevantDataUnit _asset_unit = EntityRelevantAssetList[i];
            // Mirror of LockAssets: only units flagged locked get Unlock.
            if (!_asset_unit.AssetPoolLocked) {
                continue;
            }
            _asset_unit.Unlock();
        }
    }
    
    private void Clean() {
        // Unlocking happens first, while the list still references every unit; once the list is
        // cleared, the collector can no longer reach them.
        UnlockAssets();
        if (EntityRelevantAssetDict.Count > 0) {
            EntityRelevantAssetDict.Clear();
        }
        if (EntityRelevantAssetList.Count > 0) {
            for (int i = 0; i < EntityRelevantAssetList.Count; ++i) {
                HeroEntityRelevantDataUnit _asset_unit = EntityRelevantAssetList[i];
                // Each unit goes back through HeroEntityRelevantDataUnit.Discard. The dictionary
                // was already cleared above, so no lookup can return a discarded unit.
                HeroEntityRelevantDataUnit.Discard(_asset_unit);
            }
            EntityRelevantAssetList.Clear();
        }
    }
    
    /// <summary>
    /// The first registration wins: a repeated name under the same type keeps its original size.
    /// The same name under a different type gets its own unit. The per-type dictionary is created
    /// on first use, and both branches fill the unit identically.
    /// </summary>
    private void AddAsset(ResType _resType, string _assetName, float _assetSize) {
        if (_resType == ResType.T_UnkownType) {
            return;
        }
        if (string.IsNullOrEmpty(_assetName)) {
            return;
        }
        if (EntityRelevantAssetDict.ContainsKey(_resType)) {
            Dictionary<string, HeroEntityRelevantDataUnit> _named_dict = EntityRelevantAssetDict[_resType];
            if (!_named_dict.ContainsKey(_assetName)) {
                HeroEntityRelevantDataUnit _data_instance = HeroEntityRelevantDataUnit.GetInstance();
                EntityRelevantAssetList.Add(_data_instance);
                _data_instance.AssetName = _assetName;
                _data_instance.AssetType = _resType;
                _data_instance.AssetSize = _assetSize;
                // The flag is set explicitly so that every new unit starts unlocked, whatever
                // state the object from GetInstance carried.
                _data_instance.AssetPoolLocked = false;
                
                _named_dict.Add(_assetName, _data_instance);
            }
        } else {
            Dictionary<string, HeroEntityRelevantDataUnit> _named_dict = new Dictionary<string, HeroEntityRelevantDataUnit>();
            HeroEntityRelevantDataUnit _data_instance = HeroEntityRelevantDataUnit.GetInstance();
            EntityRelevantAssetList.Add(_data_instance);
            _data_instance.AssetName = _assetName;
            _data_instance.AssetType = _resType;
            _data_instance.AssetSize = _assetSize;
            _data_instance.AssetPoolLocked = false;

            _named_dict.Add(_assetName, _data_instance);
            EntityRelevantAssetDict.Add(_resType, _named_dict);
        }
    }
    
    /// <summary>
    /// Clears collected assets only; EntityTemplate and EnterBattleTimeMark keep their values.
    /// </summary>
    public override void Reset() {
        Clean();
    }
    
    //--------------------------------以下为静态公共部分--------------------------------
    
    /// <summary>
    /// 是否是支持后台载入的资产类型
    /// </summary>
    public static bool IsBackendLoadType(ResType _resType) {
        if (_resType == ResType.T_UnkownType) {
            return false;
        }
        // The lookup is built lazily on the first call and then reused for every later call and
        // every instance.
        if (BackendLoadTypeDict == null) {
            BackendLoadTypeDict = new Dictionary<ResType, ResType>();
            foreach(ResType _type in BackendLoadTypes) {
                BackendLoadTypeDict.Add(_type, _type);
            }
        }
        return BackendLoadTypeDict.ContainsKey(_resType);
    }
    
    public static float BackendLoadMaxSize {
        get {
            // The configured limit is cached only once it is positive. If the configuration yields
            // 0 or less, the value is read again on every access and returned as is, which
            // excludes everything except size-0 controllers (limit 0) or everything (negative
            // limit).
            if (mBackendLoadMaxSize <= 0f) {
                mBackendLoadMaxSize = ConstValue.HeroDataBackendLoadSizeLimit.Value;
            }
            return mBackendLoadMaxSize;
        }
    }
    
    public static HeroEntityRelevantDataCollect GetInstance() {
        // Takes an instance from the shared pool; pair each call with Discard.
        return SimpleObjectPoolManager.Instance.GetObject<HeroEntityRelevantDataCollect>(16, 16, 0);
    }
    
    public static void Discard(HeroEntityRelevantDataCollect _obj) {
        // Returns the collector to the pool; call ReleaseEntityRelevantAsset or Reset first if its
        // units must be released.
        SimpleObjectPoolManager.Instance.Discard<HeroEntityRelevantDataCollect>(_obj);
    }
}
