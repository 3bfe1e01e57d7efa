using System.Collections.Generic;

/// <summary>
/// AI决策节点基类：思考树上的每个节点都由此派生
/// A node is built once from its construction parameter (SelfConstruction), bound to one runtime
/// context (Host) while its tree is in use, and run by the context in the order enter, process,
/// result. Each node decides in its result step which linked node runs next.
/// </summary>
public abstract class AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 当前绑定的AI运行时上下文
    /// </summary>
    protected AIDecisionRuntimeContext Host;

    /// <summary>
    /// 后继节点列表（由派生类在 Links 中填充并缓存）
    /// </summary>
    protected List<AIDecisionNodeBaseInterface> _linkNodes;

    /// <summary>
    /// 节点标识
    /// </summary>
    public abstract AIDecisionNodeDefine.AIDecision IDENTIFIER { get; }

    /// <summary>
    /// Clears the links and the bound context; derived nodes clear their own links first.
    /// </summary>
    public virtual void Reset()
    {
        if (_linkNodes != null)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        Host = null;
    }

    /// <summary>
    /// The nodes this node may hand over to. A node without links gives an empty list.
    /// </summary>
    public virtual List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
        }
        return _linkNodes;
    }

    /// <summary>
    /// 节点进入
    /// </summary>
    public virtual void EnterNode()
    {
    }

    /// <summary>
    /// 决策处理
    /// </summary>
    public virtual void DecisionNodeProcess()
    {
    }

    /// <summary>
    /// 决策结果处理（选择下一个节点）
    /// </summary>
    public virtual void DecisionNodeResultProcess()
    {
    }

    /// <summary>
    /// 根据构造参数建立节点的链接
    /// </summary>
    public virtual void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
    }

    /// <summary>
    /// Builds (or, for a shared description, reuses) the node described by _linkDesc and stores it
    /// in _link. A null description leaves the link empty.
    /// </summary>
    protected void ConstructionLinkNode(ref AIDecisionNodeBaseInterface _link, AIDecisionNodeConstructionParameterBase _linkDesc, AIDecisionNodeConstructionParameterBase _selfDesc)
    {
        if (_linkDesc == null)
        {
            _link = null;
            return;
        }
        _link = AIDecisionNodeCreater.CreateNode(_linkDesc);
    }

    public void __EnterNode()
    {
        EnterNode();
    }

    public void __ExecDecisionProcess()
    {
        if (Host == null)
        {
            return;
        }
        DecisionNodeProcess();
    }

    public void __ExecDecisionResult()
    {
        if (Host == null)
        {
            return;
        }
        DecisionNodeResultProcess();
    }

    public void __BindHostContext(AIDecisionRuntimeContext _context)
    {
        Host = _context;
    }

    public void __UnbindHostContext(AIDecisionRuntimeContext _context)
    {
        if (Host == _context)
        {
            Host = null;
        }
    }
}
