/*
 * Pools AI think trees. It builds them in batches through AIDecisionNodeCreater, hands them out
 * from a stack, and takes used trees back whole so they are reused rather than rebuilt. All state
 * is static and shared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 工厂类，创建AI思考树
/// </summary>
public class AIDecisionAlgorithmCreater : iMemoryEventInterface
{
    private static readonly uint AutoCreateStepCount = 8;
    /// <summary>
    /// InitAI runs this many batches, so up to 6 × 8 = 48 trees exist up front.
    /// </summary>
    private static readonly uint InitBatchCount = 6;

    private static Stack<AIDecisionNodeBaseInterface> mAvailableAIThinkTreeObjectStack = new Stack<AIDecisionNodeBaseInterface>();
    /// <summary>
    /// Keeps every tree ever built, and nothing here removes from it.
    /// </summary>
    private static List<AIDecisionNodeBaseInterface> mAllAIThinkTreeObject = new List<AIDecisionNodeBaseInterface>();

    /// <summary>
    /// 获取新创建的AI思考树
    /// </summary>
    /// <returns>新创建的AI思考树</returns>
    public static AIDecisionNodeBaseInterface BuildAIDecisionAlgorithm()
    {
        if (mAvailableAIThinkTreeObjectStack.Count == 0)
        {
            CreateNewBatchInstance();
        }
        // Pop throws InvalidOperationException if the batch produced no tree, for example when the
        // first CreateNode call returned null.
        return mAvailableAIThinkTreeObjectStack.Pop();
    }

    /// <summary>
    /// 废弃用过的AI思考树
    /// </summary>
    /// <param name="_root">被废弃的AI思考树</param>
    public static void DiscardAIDecisionAlgorithmTree(AIDecisionNodeBaseInterface _root)
    {
        if (_root == null) return;

        // 原注销方式是将思考树拆除并全部释放到节点内存池中，在切换流程或码表时会引起开销较大的垃圾回收，故采用另外的方式
        // 将整棵思考树压入堆栈中，下次需要思考树时只需从中取出并配置思考状态即可，不用花费额外代理从内存池中创建新节点
        mAvailableAIThinkTreeObjectStack.Push(_root);
    }

    /// <summary>
    /// 创建新的思考树批量实例
    /// </summary>
    private static void CreateNewBatchInstance()
    {
        for (int i = 0; i < AutoCreateStepCount; ++i)
        {
            AIDecisionNodeCreater.BeginNodeBatch();
            AIDecisionNodeBaseInterface _newObject = AIDecisionNodeCreater.CreateNode(AIDecisionAlgorithmDesc.AIAlgorithm.Self, false);
            // Returning stops the whole batch, and trees from earlier iterations stay pushed.
            if (_newObject == null) return;

            _newObject.SelfConstruction(AIDecisionAlgorithmDesc.AIAlgorithm);
            mAllAIThinkTreeObject.Add(_newObject);

            mAvailableAIThinkTreeObjectStack.Push(_newObject);
            AIDecisionNodeCreater.EndNodeBatch();
        }
    }

    /// <summary>
    /// 初始化AI状态
    /// </summary>
    public static void InitAI()
    {
        for (int i = 0; i < InitBatchCount; ++i)
        {
            CreateNewBatchInstance();
        }
    }
}
