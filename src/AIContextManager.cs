/*
 * Keeps one shared registry for AI executors. A lazily built instance holds template configs keyed
 * by the template number string, a set of live executors, and two maps from a GameObject back to
 * the executor that uses it as main dispatcher or as AI controller. Init creates the helper parent
 * object once. Callers register executors through paired Add and Del calls, and the Get lookups
 * return null for unknown or null objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI执行器管理：AI模板配置、在用的执行器，以及从调度器/控制器对象反查执行器
/// </summary>
public class AIContextManager
{
    /// <summary>
    /// Zero means "no template": GetAIContextConfigData builds no config for it, and new configs
    /// start with this value.
    /// </summary>
    public static readonly int ErrorAITemplateID = 0;
    public static readonly string AIContextManagerHelperName = "AIContextManager";

    /// <summary>
    /// 所有AI调度器对象的父节点
    /// </summary>
    public static GameObject mAIContextManagerHelperRef = null;

    private static AIContextManager _mInstance = null;
    /// <summary>
    /// Built on the first read; every later read returns the same object.
    /// </summary>
    public static AIContextManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AIContextManager();
            }
            return _mInstance;
        }
    }

    private Dictionary<string, AIContextConfigData> mConfigDataDict = new Dictionary<string, AIContextConfigData>();
    private HashSet<AIContextExecutorBasic> mInstanceSet = new HashSet<AIContextExecutorBasic>();
    private Dictionary<GameObject, AIContextExecutorBasic> mMainDispatcherLookBackDict = new Dictionary<GameObject, AIContextExecutorBasic>();
    private Dictionary<GameObject, AIContextExecutorBasic> mAIControllerLookBackDict = new Dictionary<GameObject, AIContextExecutorBasic>();

    /// <summary>
    /// Creation runs only while the static helper reference is null, so repeat calls keep the first
    /// helper object.
    /// </summary>
    public void Init()
    {
        if (mAIContextManagerHelperRef == null)
        {
            mAIContextManagerHelperRef = new GameObject(AIContextManagerHelperName);
            UnityLayerAndTags.ProcessLogicGameObjectSetting(mAIContextManagerHelperRef, AIContextManagerHelperName);
            // Keeps the helper, and the dispatcher objects parented under it, alive across scene
            // loads.
            Object.DontDestroyOnLoad(mAIContextManagerHelperRef);
        }
    }

    /// <summary>
    /// The config of an AI template, made once per key. The key is the template number; the
    /// controller prefab carries the same name. A key that is not a positive number has no config.
    /// </summary>
    public AIContextConfigData GetAIContextConfigData(string _aiTemplateID)
    {
        if (string.IsNullOrEmpty(_aiTemplateID))
        {
            return null;
        }

        AIContextConfigData _config;
        // Keys are compared as raw strings, so "012" and "12" become two configs that both carry
        // template 12.
        if (mConfigDataDict.TryGetValue(_aiTemplateID, out _config))
        {
            return _config;
        }

        int _templateID;
        // Example: "7" parses to 7 and yields a config with AITemplateID 7 and controller name
        // "7". "0", "abc" or an overflowing number return null and are not cached, so each such
        // call parses again.
        if (!int.TryParse(_aiTemplateID, out _templateID) || _templateID == ErrorAITemplateID)
        {
            return null;
        }

        _config = new AIContextConfigData();
        _config.AITemplateID = _templateID;
        _config.AIPrimaryControllerName = _aiTemplateID;
        mConfigDataDict.Add(_aiTemplateID, _config);
        return _config;
    }

    public void AddInInstanceDict(AIContextExecutorBasic _context)
    {
        if (_context != null)
        {
            mInstanceSet.Add(_context);
        }
    }

    public void DelFromInstanceDict(AIContextExecutorBasic _context)
    {
        if (_context != null)
        {
            mInstanceSet.Remove(_context);
        }
    }

    public void AddMainDispathcerInLookBackDict(AIContextExecutorBasic _context)
    {
        if (_context != null && _context.MainDispatcher != null)
        {
            // Indexer assignment replaces any executor already mapped to that dispatcher instead
            // of throwing, so the last registration wins.
            mMainDispatcherLookBackDict[_context.MainDispatcher] = _context;
        }
    }

    public void DelMainDispathcerFromLookBackDict(AIContextExecutorBasic _context)
    {
        if (_context != null && _context.MainDispatcher != null)
        {
            // Removes by the executor's current MainDispatcher; if that object changed after
            // registration, the old key stays mapped, so unregister before swapping it.
            mMainDispatcherLookBackDict.Remove(_context.MainDispatcher);
        }
    }

    public void AddAIControllerInLookBackDict(AIContextExecutorBasic _context)
    {
        if (_context != null && _context.AIController != null)
        {
            mAIControllerLookBackDict[_context.AIController] = _context;
        }
    }

    public void DelAIControllerFromLookBackDict(AIContextExecutorBasic _context)
    {
        if (_context != null && _context.AIController != null)
        {
            mAIControllerLookBackDict.Remove(_context.AIController);
        }
    }

    public AIContextExecutorBasic GetAIContextMainDispatcher(GameObject _object)
    {
        AIContextExecutorBasic _context = null;
        if (_object != null)
        {
            mMainDispatcherLookBackDict.TryGetValue(_object, out _context);
        }
        return _context;
    }

    public AIContextExecutorBasic GetAIContextAIController(GameObject _object)
    {
        AIContextExecutorBasic _context = null;
        if (_object != null)
        {
            mAIControllerLookBackDict.TryGetValue(_object, out _context);
        }
        return _context;
    }
}
