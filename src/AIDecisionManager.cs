using UnityEngine;

/// <summary>
/// AI决策管理：思考树的发放与回收、角色与AI运行时上下文的绑定，以及全局AI开关
/// </summary>
public class AIDecisionManager
{
    public static readonly string AIDecisionManagerRootName = "AIDecisionManager";

    /// <summary>
    /// 全局AI开关
    /// </summary>
    public static bool GlobalExecAI = false;
    /// <summary>
    /// 英雄（友方）AI开关
    /// </summary>
    public static bool HeroExecAI = false;
    /// <summary>
    /// 敌人AI开关
    /// </summary>
    public static bool EnemyExecAI = true;
    /// <summary>
    /// 敌人忽略手动角色视野限制
    /// </summary>
    public static bool EnemyForceIgnoreManualFieldLogic = false;

    /// <summary>
    /// 所有AI辅助对象的父节点
    /// </summary>
    public static GameObject Root = null;

    private static AIDecisionManager _mInstance = null;
    public static AIDecisionManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AIDecisionManager();
            }
            return _mInstance;
        }
    }

    private bool mInited = false;

    /// <summary>
    /// Creates the root object and warms the think tree pool; later calls do nothing.
    /// </summary>
    public void Init()
    {
        if (mInited)
        {
            return;
        }
        mInited = true;

        Root = new GameObject(AIDecisionManagerRootName);
        UnityLayerAndTags.ProcessLogicGameObjectSetting(Root, AIDecisionManagerRootName);
        Object.DontDestroyOnLoad(Root);

        AIDecisionAlgorithmCreater.InitAI();
    }

    public AIDecisionNodeBaseInterface CreateAIDecisionThinkTree()
    {
        return AIDecisionAlgorithmCreater.BuildAIDecisionAlgorithm();
    }

    public void DiscardThinkTree(AIDecisionNodeBaseInterface _root)
    {
        AIDecisionAlgorithmCreater.DiscardAIDecisionAlgorithmTree(_root);
    }

    /// <summary>
    /// Takes a runtime context from the pool and binds it to the character.
    /// </summary>
    public AIDecisionRuntimeContext BindAIContext(iCharacterControllerBaseInterface _character, bool _activeAI)
    {
        if (_character == null)
        {
            return null;
        }
        if (Root == null)
        {
            Init();
        }
        AIDecisionRuntimeContext _context = SimpleObjectPoolManager.Instance.GetObject<AIDecisionRuntimeContext>();
        _context.BindCharacter(_character, _activeAI);
        return _context;
    }

    /// <summary>
    /// Unbinds the context from its character and returns it to the pool.
    /// </summary>
    public void UnbindAIContext(AIDecisionRuntimeContext _context)
    {
        if (_context == null)
        {
            return;
        }
        _context.UnbindCharacter();
        SimpleObjectPoolManager.Instance.Discard<AIDecisionRuntimeContext>(_context);
    }
}
