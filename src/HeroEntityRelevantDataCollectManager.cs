/*
 * Keeps a size-capped set of hero templates whose related assets stay attached, drops the least
 * recently used ones first, saves their ids to PlayerPrefs, and can preload their assets in the
 * background. StartSystem fills the set from the saved list at launch. During play,
 * AddLocalEnterBattleHeros gathers the templates that entered battle. RefreshLocalEnterBattleHeros
 * later stamps known heroes with the current time, evicts the oldest entries to make room, adds
 * the new ones and saves. StartHeroEntityRelevantDataBackendLoad builds an asset queue with no
 * repeats and spawns a component whose coroutine preloads each asset into the object pool, tells
 * every hero as assets become ready, and then tears itself down. All state is static, so the
 * spawned instance only drives the coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于管理英雄角色模型相关的素材预先加载处理流程(仅处理与处理章节地图敌人配置无关的英雄)，主动处理与被动处理。
/// 1.被动处理--本地缓存进入战场的角色信息，如果在DataPool中不存在，
/// 则立刻加载并进入保护列表，如果存在，则刷新最近使用的时间戳，本地缓存信息刷新。
/// 按英雄ID谁离现在上次使用时间越远，谁就会被标记为过时。
/// 2.主动处理--启动程序后，自动读取上次游戏保存的角色信息。
/// </summary>
public class HeroEntityRelevantDataCollectManager : MonoBehaviour
{
    /// <summary>
    /// Held heroes keyed by template id; its key set is what Save writes and what the size cap
    /// applies to.
    /// </summary>
    private static Dictionary<int, HeroEntityRelevantDataCollect> HeroEntityRelevantDataCollectDict = new Dictionary<int, HeroEntityRelevantDataCollect>();
    /// <summary>
    /// Templates seen entering battle since the last refresh; AddLocalEnterBattleHeros keeps it
    /// free of repeats and RefreshLocalEnterBattleHeros empties it.
    /// </summary>
    private static List<uint> LocalEnterBattleHeros = new List<uint>();

    /// <summary>
    /// PlayerPrefs key under which SaveHeroInfo stores the joined id list and LoadHeroInfo reads it
    /// back.
    /// </summary>
    private static readonly string LocalHeroEntityRelevantDataSaveKey = "__LocalHeroEntityRelevantDataSaveKeyAlraTo20160524__";
    /// <summary>
    /// Separator written before each id and once at the end of the saved string.
    /// </summary>
    private static readonly char HeroSaveInfoSplitKey = '#';

    /// <summary>
    /// 程序启动初始化，读取上次操作过的角色信息，给角色关系数据挂接素材。
    /// </summary>
    public static void StartSystem()
    {
        string _logtext = string.Empty;
        // LoadHeroInfo falls back to, and saves, the configured default list when nothing usable
        // is stored.
        List<int> _backendLoadHeros = LoadHeroInfo();
        if (_backendLoadHeros.Count == 0)
        {
            return;
        }
        // Only the first entries up to the memory-based cap are attached; for example, 12 saved
        // ids with a cap of 8 attach the first 8.
        int _heroCnt = Mathf.Min(_backendLoadHeros.Count, MaxHeroEntityRelevantDataSize);
        if (_heroCnt <= 0)
        {
            return;
        }
        for (int i = 0; i < _heroCnt; ++i)
        {
            // Startup entries are built with _lockAsset false, unlike heroes added after battle.
            AddHeroEntityRelevantAsset(_backendLoadHeros[i], false);
        }
    }

    /// <summary>
    /// 刷新本地缓存表现层进入过战场的英雄信息，并刷新英雄素材
    /// </summary>
    public static void RefreshLocalEnterBattleHeros()
    {
        if (LocalEnterBattleHeros.Count == 0)
        {
            return;
        }
        HeroEntityRelevantDataCollect _hero = null;
        // Set of distinct templates still to handle; after the next loop it holds only heroes not
        // yet in the dictionary.
        Dictionary<uint, uint> _needProceeeHeroSet = new Dictionary<uint, uint>();
        for (int i = 0; i < LocalEnterBattleHeros.Count; ++i)
        {
            if (_needProceeeHeroSet.ContainsKey(LocalEnterBattleHeros[i]))
            {
                continue;
            }
            _needProceeeHeroSet.Add(LocalEnterBattleHeros[i], LocalEnterBattleHeros[i]);
        }

        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> _kv in HeroEntityRelevantDataCollectDict)
        {
            _hero = _kv.Value;
            // A known hero just gets a fresh timestamp, which moves it to the back of the eviction
            // order, and is dropped from the set so it is not added twice.
            if (_needProceeeHeroSet.ContainsKey(_hero.EntityTemplate))
            {
                _needProceeeHeroSet.Remove(_hero.EntityTemplate);
                _hero.EnterBattleTimeMark = TimeMark;
            }
        }
        // With no new heroes, the refreshed timestamps are still saved and the assets marked
        // again.
        if (_needProceeeHeroSet.Count <= 0)
        {
            MarkAllHeroEntityRelevantAssets();
            Save();
            CleanLocalEnterBattleHeros();
            return;
        }
        // Free enough slots that held plus new heroes fit the cap; for example, 3 new heroes, 8
        // held and a cap of 10 give 3 + 8 - 10 = 1 eviction.
        int _releaseCnt = _needProceeeHeroSet.Count + HeroEntityRelevantDataCollectDict.Count - MaxHeroEntityRelevantDataSize;
        if (_releaseCnt > 0)
        {
            for (int i = 0; i < _releaseCnt; ++i)
            {
                // Each pass removes the current oldest entry; 0 means the dictionary is empty, so
                // that pass does nothing.
                int _result = QueryObsoleteEntity();
                if (_result == 0)
                {
                    continue;
                }
                ObsoleteHeroEntityRelevantData(_result);
            }
        }
       
        foreach (KeyValuePair<uint, uint> _kv in _needProceeeHeroSet)
        {
            // Added only after eviction, so the new heroes cannot be picked as oldest; invalid
            // templates are skipped inside, so the dictionary can end up below the cap.
            AddHeroEntityRelevantAsset((int)_kv.Key, true);
        }
        MarkAllHeroEntityRelevantAssets();
        Save();
        // The battle list is cleared only after the save, so the saved list already includes this
        // round's heroes.
        CleanLocalEnterBattleHeros();
    }

    /// <summary>
    /// 标记内部的所有素材信息
    /// </summary>
    public static void MarkAllHeroEntityRelevantAssets()
    {
        if (HeroEntityRelevantDataCollectDict.Count == 0)
        {
            return;
        }
        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> _kv in HeroEntityRelevantDataCollectDict)
        {
            _kv.Value.MarkEntityRelevantAssets();
        }
    }
    /// <summary>
    /// 挂接一个角色相关素材信息
    /// </summary>
    /// <param name="_entityTemplate">角色模板</param>
    private static void AddHeroEntityRelevantAsset(int _entityTemplate, bool _lockAsset)
    {
        if (HeroEntityRelevantDataCollectDict.ContainsKey(_entityTemplate))
        {
            return;
        }
        if (!cCharacterManager.Instance.ValidTemplate((uint)_entityTemplate))
        {
            return;
        }
        HeroEntityRelevantDataCollect _instance = HeroEntityRelevantDataCollect.GetInstance();
        _instance.EntityTemplate = (uint)_entityTemplate;
        _instance.EnterBattleTimeMark = TimeMark;
        _instance.BuildEntityRelevantAsset(_lockAsset);
        HeroEntityRelevantDataCollectDict.Add(_entityTemplate, _instance);
    }

    /// <summary>
    /// 过时一个角色相关素材信息，将引用解除
    /// </summary>
    /// <param name="_entityTemplate">角色模板</param>
    private static void ObsoleteHeroEntityRelevantData(int _entityTemplate)
    {
        // Removes the entry before releasing and returning it to the pool, so later lookups cannot
        // find an instance that has been discarded.
        if (HeroEntityRelevantDataCollectDict.ContainsKey(_entityTemplate))
        {
            HeroEntityRelevantDataCollect _instance = HeroEntityRelevantDataCollectDict[_entityTemplate];
            HeroEntityRelevantDataCollectDict.Remove(_entityTemplate);
            _instance.ReleaseEntityRelevantAsset();
            HeroEntityRelevantDataCollect.Discard(_instance);
        }
    }

    /// <summary>
    /// 查找最近最旧的用于替换角色模型源，如果出现相等时间点，则会返回首次遍历到的项
    /// </summary>
    private static int QueryObsoleteEntity()
    {
        // 0 is the "nothing found" value that RefreshLocalEnterBattleHeros skips.
        if (HeroEntityRelevantDataCollectDict.Count == 0)
        {
            return 0;
        }
        float _realCurTime = TimeMark;
        // Starting from the lowest float lets the first entry always win the first comparison.
        float _offsetMinTime = float.MinValue;
        int _result = 0;
        HeroEntityRelevantDataCollect _instance = null;
        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> _kv in HeroEntityRelevantDataCollectDict)
        {
            _instance = _kv.Value;
            float _offset = _realCurTime - _instance.EnterBattleTimeMark;
            // Keeps the largest age, meaning the earliest timestamp; for example, marks 10 and 30
            // at time 50 give ages 40 and 20, so the first is chosen. Strict ">" keeps the earlier
            // entry on ties.
            if (_offset > _offsetMinTime)
            {
                _result = _kv.Key;
                _offsetMinTime = _offset;
            }
        }
        return _result;
    }

    /// <summary>
    /// 添加一个进入过战场的角色模板，不判断其合法性。
    /// </summary>
    public static void AddLocalEnterBattleHeros(uint _heroTemplate)
    {
        // Repeats are ignored, so each template appears once per battle round.
        if (LocalEnterBattleHeros.Contains(_heroTemplate))
        {
            return;
        }
        LocalEnterBattleHeros.Add(_heroTemplate);
    }

    /// <summary>
    /// 清理本地进入过副本的英雄信息
    /// </summary>
    public static void CleanLocalEnterBattleHeros()
    {
        if (LocalEnterBattleHeros.Count > 0)
        {
            LocalEnterBattleHeros.Clear();
        }
    }

    /// <summary>
    /// 角色线相关数据缓存数量，根据内存等级调整
    /// </summary>
    public static int MaxHeroEntityRelevantDataSize
    {
        get
        {
            // Any memory level not listed falls back to the middle-level size.
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.MEMORY_LOW:
                    return ConstValue.HeroDataPoolMaxSizeMemoryLow.Value;
                case RenderQualityManager.MemeoryLevel.MEMORY_MIDDLE:
                    return ConstValue.HeroDataPoolMaxSizeMemoryMiddle.Value;
                case RenderQualityManager.MemeoryLevel.MEMORY_HIGH:
                    return ConstValue.HeroDataPoolMaxSizeMemoryHigh.Value;
            }
            return ConstValue.HeroDataPoolMaxSizeMemoryMiddle.Value;
        }
    }
    /// <summary>
    /// 时间标记值
    /// </summary>
    private static float TimeMark { get { return Time.realtimeSinceStartup; } }

    /// <summary>
    /// 保存英雄信息
    /// </summary>
    private static void Save()
    {
        // When nothing is held, nothing is written and the previously saved list stays in place.
        if (HeroEntityRelevantDataCollectDict.Count > 0)
        {
            List<int> r = new List<int>();
            foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> _kv in HeroEntityRelevantDataCollectDict)
            {
                r.Add(_kv.Key);
            }
            SaveHeroInfo(r);
        }
    }
    /// <summary>
    /// 保存英雄编号信息
    /// </summary>
    private static void SaveHeroInfo(List<int> _heros)
    {
        if (_heros == null)
        {
            return;
        }
        if (_heros.Count == 0)
        {
            return;
        }
        string _writeInfo = string.Empty;
        foreach (int _tmplate in _heros)
        {
            // Each id is preceded by the separator and one more is added after the loop; for
            // example, [12, 34] becomes "#12#34#".
            _writeInfo += HeroSaveInfoSplitKey + _tmplate.ToString();
        }
        _writeInfo += HeroSaveInfoSplitKey;
        PlayerPrefs.SetString(LocalHeroEntityRelevantDataSaveKey, _writeInfo);
    }
    
    /// <summary>
    /// 读取上次操作中存储的英雄编号信息
    /// </summary>
    private static List<int> LoadHeroInfo()
    {
        List<int> _heros = new List<int>();
        if (PlayerPrefs.HasKey(LocalHeroEntityRelevantDataSaveKey))
        {
            string _dataArea = PlayerPrefs.GetString(LocalHeroEntityRelevantDataSaveKey);
            // A key that exists but holds an empty string is treated like a missing key: the
            // defaults are used and saved.
            if (string.IsNullOrEmpty(_dataArea))
            {
                for (int i = 0; i < ConstValue.HeroDataDefaultBackendLoadHeros.Value.Count; ++i)
                {
                    _heros.Add(ConstValue.HeroDataDefaultBackendLoadHeros.Value[i]);
                }
                SaveHeroInfo(_heros);
            }
            else
            {
                // The leading and trailing separators produce empty pieces, which the next check
                // skips.
                string[] _tmplateStorage = _dataArea.Split(HeroSaveInfoSplitKey);
                for (int i = 0; i < _tmplateStorage.Length; ++i )
                {
                    if (string.IsNullOrEmpty(_tmplateStorage[i]))
                    {
                        continue;
                    }
                    int _tmpTer = 0;
                    // Pieces that are not numbers, are not positive, or are rejected by
                    // cCharacterManager are dropped, so a stale or edited save only loses those
                    // ids.
                    if (int.TryParse(_tmplateStorage[i], out _tmpTer))
                    {
                        if (_tmpTer <= 0)
                        {
                            continue;
                        }
                        if (!cCharacterManager.Instance.ValidTemplate((uint)_tmpTer))
                        {
                            continue;
                        }
                        _heros.Add(_tmpTer);
                    }
                }

            }
        }
        else
        {
            for (int i = 0; i < ConstValue.HeroDataDefaultBackendLoadHeros.Value.Count; ++i)
            {
                _heros.Add(ConstValue.HeroDataDefaultBackendLoadHeros.Value[i]);
            }
            SaveHeroInfo(_heros);
        }
        return _heros;
    }
    /// <summary>
    /// 后台加载处理时的游戏主循环越过多少秒执行一次加载
    /// </summary>
    public static float BackendLoadIdleStepTimeLenght
    {
        get
        {
            // Seconds between background load steps: 0.15 at login, 0.5 in the main city, 5 in any
            // other state.
            switch (cGameChiefDispatcher.Instance.State)
            {
                case cGameChiefDispatcher.MainState.LOGINSTATE:
                    return 0.15f;
                case cGameChiefDispatcher.MainState.MAINCITYSTATE:
                    return 0.5f;
                default:
                    return 5f;
            }
        }
    }

    /// <summary>
    /// The one live loader component; all data lives in static fields, so this only owns the
    /// coroutine.
    /// </summary>
    private static HeroEntityRelevantDataCollectManager SELF = null;
    /// <summary>
    /// 启动角色相关素材加载后台处理，按固定间隔逐项预加载到资源池中。
    /// </summary>
    public static void StartHeroEntityRelevantDataBackendLoad()
    {
        // Any running loader is disabled first, which stops its coroutine through OnDisable, and
        // then destroyed, so two loaders never run at once.
        if (SELF != null)
        {
            SELF.enabled = false;
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        } 
        // No GameObject is created when there is nothing to load.
        if (!BuildBackendLoadAssetQueue())
        {
            return; 
        }
        GameObject _logic = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(_logic, "HeroEntityRelevantDataBackendLoad");
        _logic.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        // Adding the component to an active object fires OnEnable, which starts the load
        // coroutine; if the object was inactive, SetActive below fires it.
        SELF = _logic.AddComponent<HeroEntityRelevantDataCollectManager>();
        SELF.enabled = true;
        if (!_logic.activeSelf)
        {
            _logic.SetActive(true);
        }
    }

    /// <summary>
    /// 在主城场景靠近游戏主循环退出前执行此停止处理，避免协程在主循环引擎退出后还在执行。
    /// </summary>
    public static void StopHeroEntityRelevantDataBackendLoad()
    {
       // Queues are emptied first so any step still pending finds nothing more to process.
       CleanBackendLoadAssetQueue();
       if (SELF != null)
       {
           SELF.enabled = false;
           GameObject.Destroy(SELF.gameObject);
           SELF = null;
       }
    }

    private void OnEnable()
    {
        this.StartCoroutine(HeroEntityRelevantDataBackendLoadProcess());
    }
    private void OnDisable()
    {
        base.StopAllCoroutines();
    }
    /// <summary>
    /// 构建加载队列。
    /// </summary>
    private static bool BuildBackendLoadAssetQueue()
    {
        // Rebuilt from scratch on every start, so entries left from a stopped run never carry
        // over.
        CleanBackendLoadAssetQueue();
        if (HeroEntityRelevantDataCollectDict.Count > 0)
        {
            // Groups units by resource type and then by name, so an asset shared by several heroes
            // is queued once; the first unit seen for each pair is kept.
            Dictionary<ResType/*资源类型*/, Dictionary<string/*资源名字*/, HeroEntityRelevantDataUnit>> TempCache = new Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>>();
            foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> _kv in HeroEntityRelevantDataCollectDict)
            {
                HeroEntityRelevantDataCollect _heroData = _kv.Value;
                List<HeroEntityRelevantDataUnit> _bridData = _heroData.GetBackendLoadAssets();
                if (_bridData == null)
                {
                    continue;
                }
                if (_bridData.Count == 0)
                {
                    continue;
                }
                // Only heroes with at least one asset to load are signed up for ready
                // notifications.
                BackendLoadAssetReadyEventQuene.Add(_heroData);
                for (int nIndex = 0; nIndex < _bridData.Count; ++nIndex)
                {
                    HeroEntityRelevantDataUnit ePRelevanDataUnit = _bridData[nIndex];
                    if (TempCache.ContainsKey(ePRelevanDataUnit.AssetType))
                    {
                        Dictionary<string, HeroEntityRelevantDataUnit> eResType = TempCache[ePRelevanDataUnit.AssetType];
                        if (!eResType.ContainsKey(ePRelevanDataUnit.AssetName))
                        {
                            eResType.Add(ePRelevanDataUnit.AssetName, ePRelevanDataUnit);
                        }
                    }
                    else
                    {
                        Dictionary<string, HeroEntityRelevantDataUnit> eResType = new Dictionary<string, HeroEntityRelevantDataUnit>();
                        eResType.Add(ePRelevanDataUnit.AssetName, ePRelevanDataUnit);
                        TempCache.Add(ePRelevanDataUnit.AssetType, eResType);
                    }
                }
            }
            if (TempCache.Count > 0)
            {
                foreach (var _type in TempCache)
                {
                    Dictionary<string, HeroEntityRelevantDataUnit> _Temps = _type.Value;
                    foreach (var temp in _Temps)
                    {
                        BackendLoadAssetQueue.Add(temp.Value);
                    }
                }
            }
        }
        // True only when there is something to load and someone to notify.
        return (BackendLoadAssetQueue.Count > 0 && BackendLoadAssetReadyEventQuene.Count > 0);
    }
    /// <summary>
    /// 清理加载队列
    /// </summary>
    private static void CleanBackendLoadAssetQueue()
    {
        BackendLoadAssetQueue.Clear();
        BackendLoadAssetReadyEventQuene.Clear();
    }

    private static List<HeroEntityRelevantDataUnit> BackendLoadAssetQueue = new List<HeroEntityRelevantDataUnit>();
    private static List<HeroEntityRelevantDataCollect> BackendLoadAssetReadyEventQuene = new List<HeroEntityRelevantDataCollect>();
    /// <summary>
    /// 当一个角色相关素材已经成功加载完毕，将通知发出。
    /// </summary>
    /// <param name="_assetType">资源类型</param>
    /// <param name="_assetName">资源名字</param>
    private static void EntityRelevantAssetReadyEvent(ResType _assetType, string _assetName)
    {
        if (BackendLoadAssetReadyEventQuene.Count == 0)
        {
            return;
        }
        for (int i = 0; i < BackendLoadAssetReadyEventQuene.Count; ++i)
        {
            // Every signed-up hero gets each notification, whatever asset it names.
            BackendLoadAssetReadyEventQuene[i].EntityRelevantAssetReadyEvent(_assetType, _assetName);
        }
    }

    /// <summary>
    /// 生成预挂接角色素材。
    /// </summary>
    private System.Collections.IEnumerator HeroEntityRelevantDataBackendLoadProcess()
    {
        if (BackendLoadAssetQueue.Count > 0 && BackendLoadAssetReadyEventQuene.Count > 0)
        {
	        // The first wait uses the interval for the current game state, and each later step
	        // reads it again.
	        yield return new WaitForSeconds(BackendLoadIdleStepTimeLenght);
            for (int i = 0; i < BackendLoadAssetQueue.Count; ++i)
            {
                HeroEntityRelevantDataUnit _uint = BackendLoadAssetQueue[i];
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_uint.AssetName, _uint.AssetType))
                {
                    // Assets that fail the local resource check are skipped without the step wait,
                    // so the next one is tried at once.
                    continue;
                }
                if (GameObjectPoolManager.Instance.VerifyPool(_uint.AssetName, _uint.AssetType))
                {
                    EntityRelevantAssetReadyEvent(_uint.AssetType, _uint.AssetName);
                }
                else
                {
                    // Loads one instance and waits a frame; heroes are told only if the pool then
                    // holds the asset, so an asset that does not appear in time is passed over.
                    GameObjectPoolManager.Instance.PreLoad(_uint.AssetName, _uint.AssetType, 1);
                    yield return null;
                    if (GameObjectPoolManager.Instance.VerifyPool(_uint.AssetName, _uint.AssetType))
                    {
                        EntityRelevantAssetReadyEvent(_uint.AssetType, _uint.AssetName);
                    }
                }
                yield return new WaitForSeconds(BackendLoadIdleStepTimeLenght);
            }
        }
        // After the last asset the loader clears the queues and destroys its own GameObject.
        StopHeroEntityRelevantDataBackendLoad();
    }
}
