/*
 * Turns node descriptions into live decision nodes. CreateNode with a description gets a fresh
 * node from the identifier switch, then has that node configure itself from the description. While
 * a batch is open, descriptions flagged as shared are cached in a static map, so every link to one
 * of them within the tree reaches the same node. Callers wrap the building of one thinking tree in
 * BeginNodeBatch and EndNodeBatch. All of this state is static, so only one batch can be open at a
 * time, and a Begin inside another batch throws away the outer batch's shared nodes.
 */
using System.Collections.Generic;

/// <summary>
/// AI决策节点工厂：按标识创建节点，并在一批（一棵思考树）内共享全局共享节点
/// </summary>
public class AIDecisionNodeCreater
{
    /// <summary>
    /// Nodes built from shared descriptions in the current batch, so that every link to a shared
    /// description inside one tree reaches the same node (the graph may also loop back to one).
    /// </summary>
    private static Dictionary<AIDecisionNodeConstructionParameterBase, AIDecisionNodeBaseInterface> mBatchSharedNodes
        = new Dictionary<AIDecisionNodeConstructionParameterBase, AIDecisionNodeBaseInterface>();

    /// <summary>
    /// True only between BeginNodeBatch and EndNodeBatch; while it is false the shared map is
    /// neither read nor written, so GlobalShareNode has no effect.
    /// </summary>
    private static bool mInBatch = false;

    /// <summary>
    /// 开始构造一棵思考树
    /// </summary>
    public static void BeginNodeBatch()
    {
        // Clearing here as well as in EndNodeBatch means nodes left over from a batch that was
        // never ended cannot leak into the new tree.
        mBatchSharedNodes.Clear();
        // Set after the clear, so a nested Begin also starts its tree with an empty map.
        mInBatch = true;
    }

    /// <summary>
    /// 结束构造一棵思考树
    /// </summary>
    public static void EndNodeBatch()
    {
        // Dropping the map releases this tree's shared nodes, so the next tree starts empty and
        // keeps no reference to them.
        mBatchSharedNodes.Clear();
        // After this, CreateNode builds a new node on every call, even for shared descriptions.
        mInBatch = false;
    }

    /// <summary>
    /// Builds the node described by _desc and its links. Inside a batch a shared description is
    /// built once; it is registered before its links are built, so loops end at it.
    /// </summary>
    public static AIDecisionNodeBaseInterface CreateNode(AIDecisionNodeConstructionParameterBase _desc)
    {
        // A null description, such as an unset link field, yields no node instead of an error.
        if (_desc == null)
        {
            return null;
        }

        AIDecisionNodeBaseInterface _node;
        // Sharing applies only when both conditions hold: a batch is open and the description is
        // flagged GlobalShareNode. Example: a shared description built twice outside a batch gives
        // two separate nodes.
        bool _shared = mInBatch && _desc.GlobalShareNode;
        // The map is keyed by the description object, so two links that point to the same
        // description instance find the same node; a separate but equal-looking description gets
        // its own node unless its type overrides equality.
        if (_shared && mBatchSharedNodes.TryGetValue(_desc, out _node))
        {
            // On a cache hit the node may already be linked into the tree, and it is returned
            // without being configured a second time.
            return _node;
        }

        // The identifier switch below supplies a fresh, unlinked node for the description's
        // identifier; the shared flag is passed along unchanged.
        _node = CreateNode(_desc.Self, _shared);
        // An identifier with no case in the switch ends up here: nothing is cached and the caller
        // gets null, so a new node type must be added to the switch before any description that
        // uses it can be built.
        if (_node == null)
        {
            return null;
        }

        // Registration must come before SelfConstruction. Worked loop: shared A links to B, and B
        // links back to A. Building A caches A, then A's construction builds B, and B's link to A
        // finds A in the map and returns it. If registration came afterwards, B's link would build
        // A again, whose construction would build B again, without end.
        if (_shared)
        {
            mBatchSharedNodes[_desc] = _node;
        }
        // Configuration runs after caching, so a node reached again through a loop can be handed
        // out while its own construction is still in progress.
        _node.SelfConstruction(_desc);
        // Shared or not, the node returned here has already been through SelfConstruction.
        return _node;
    }

    /// <summary>
    /// 按标识创建一个未链接的节点
    /// </summary>
    /// <param name="_identifier">节点标识</param>
    /// <param name="_globalShare">是否为共享节点（仅作记录，共享由批次处理）</param>
    public static AIDecisionNodeBaseInterface CreateNode(AIDecisionNodeDefine.AIDecision _identifier, bool _globalShare)
    {
        // Every case constructs a new instance; sharing comes only from the batch map in the other
        // overload, so calling this overload directly never shares nodes.
        switch (_identifier)
        {
            // Entry node of a thinking tree, matching the Start description.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_START: return new AIDecisionNode_Start();
            // Top-level branching nodes: the battlefield-kind switch and the two main-city follow
            // blocks.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch: return new AIDecisionNode_MainStateSwitch();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock: return new AIDecisionNode_MainCityFriendBlock();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityRemoteSlavePlayerBlock: return new AIDecisionNode_MainCityRemoteSlavePlayerBlock();
            // Character-type and AI-type switches, then the view check node.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SwitchCharacterType: return new AIDecisionNode_SwitchCharacterType();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIType_Switch: return new AIDecisionNode_AIType_Switch();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess: return new AIDecisionNode_ManualFieldProcess();
            // This identifier and AIDECISION_AlgorithmBlockSwitch_AIDisposition below build
            // classes whose names differ from their identifiers (AIDecisionNode_AISafeMoveProcess,
            // AIDecisionNode_AlgorithmBlockSwitch_AIDispostion), so search by the class name as
            // written here.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionSafeMoveProcess: return new AIDecisionNode_AISafeMoveProcess();
            // The special-event switch and its processing node, which fires a special skill first
            // when one exists.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_SpecialEvent: return new AIDecisionNode_AlgorithmBlockSwitch_SpecialEvent();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess: return new AIDecisionNode_SpecialEventProcess();
            // Condition-branch processes for sneer, manual target and protection; each is
            // described by a class that derives from the condition-branch base.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess: return new AIDecisionNode_SneerLogicProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess: return new AIDecisionNode_ManualTargetProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess: return new AIDecisionNode_ProtectionLogicProcess();
            // Return-back, player-switch and dodge processes; the return-back description has five
            // outgoing links.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess: return new AIDecisionNode_ReturnBackProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PlayerSwitchProcess: return new AIDecisionNode_PlayerSwitchProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess: return new AIDecisionNode_AIDodgeProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess: return new AIDecisionNode_AIDispositionProcess();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition: return new AIDecisionNode_AlgorithmBlockSwitch_AIDispostion();
            // From here on, the block nodes follow one pattern for each stage: player block 1,
            // friend blocks 1 to 5 and enemy blocks 1 to 8, each a separate class. This first
            // group is the algorithm block switches.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_PlayerBlock1: return new AIDecisionNode_AlgorithmBlockSwitch_PlayerBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock1: return new AIDecisionNode_AlgorithmBlockSwitch_FriendBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock2: return new AIDecisionNode_AlgorithmBlockSwitch_FriendBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock3: return new AIDecisionNode_AlgorithmBlockSwitch_FriendBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock4: return new AIDecisionNode_AlgorithmBlockSwitch_FriendBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock5: return new AIDecisionNode_AlgorithmBlockSwitch_FriendBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock2: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock3: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock4: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock5: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock6: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock7: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock8: return new AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock8();
            // Skill confirmation stage, using the same player, friend and enemy block numbering.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_PlayerBlock1: return new AIDecisionNode_SkillConfirmation_PlayerBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock1: return new AIDecisionNode_SkillConfirmation_FriendBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock2: return new AIDecisionNode_SkillConfirmation_FriendBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock3: return new AIDecisionNode_SkillConfirmation_FriendBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock4: return new AIDecisionNode_SkillConfirmation_FriendBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock5: return new AIDecisionNode_SkillConfirmation_FriendBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1: return new AIDecisionNode_SkillConfirmation_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock2: return new AIDecisionNode_SkillConfirmation_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock3: return new AIDecisionNode_SkillConfirmation_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock4: return new AIDecisionNode_SkillConfirmation_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock5: return new AIDecisionNode_SkillConfirmation_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock6: return new AIDecisionNode_SkillConfirmation_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock7: return new AIDecisionNode_SkillConfirmation_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock8: return new AIDecisionNode_SkillConfirmation_EnemyBlock8();
            // The forced enemy target stage exists for enemy blocks 1 to 8 only.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock2: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock3: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock4: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock5: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock6: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock7: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock8: return new AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock8();
            // Enemy target pre-selection stage, for enemy blocks 1 to 8.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock2: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock4: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock5: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock6: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock7: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock8: return new AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock8();
            // The friend target pre-selection stage covers player block 1 and friend blocks 1 to
            // 5, and has no enemy variant.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_PlayerBlock1: return new AIDecisionNode_PreFriendTargetConfirmation_PlayerBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock1: return new AIDecisionNode_PreFriendTargetConfirmation_FriendBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock2: return new AIDecisionNode_PreFriendTargetConfirmation_FriendBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock3: return new AIDecisionNode_PreFriendTargetConfirmation_FriendBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock4: return new AIDecisionNode_PreFriendTargetConfirmation_FriendBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock5: return new AIDecisionNode_PreFriendTargetConfirmation_FriendBlock5();
            // Target filter stage for all three block families.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_PlayerBlock1: return new AIDecisionNode_TargetFilter_PlayerBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock1: return new AIDecisionNode_TargetFilter_FriendBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock2: return new AIDecisionNode_TargetFilter_FriendBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock3: return new AIDecisionNode_TargetFilter_FriendBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock4: return new AIDecisionNode_TargetFilter_FriendBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock5: return new AIDecisionNode_TargetFilter_FriendBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock1: return new AIDecisionNode_TargetFilter_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock2: return new AIDecisionNode_TargetFilter_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock3: return new AIDecisionNode_TargetFilter_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock4: return new AIDecisionNode_TargetFilter_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock5: return new AIDecisionNode_TargetFilter_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock6: return new AIDecisionNode_TargetFilter_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock7: return new AIDecisionNode_TargetFilter_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock8: return new AIDecisionNode_TargetFilter_EnemyBlock8();
            // Skill execution stage for all three block families; adding a block number means
            // adding a case to each stage list.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_PlayerBlock1: return new AIDecisionNode_SkillExecModule_PlayerBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1: return new AIDecisionNode_SkillExecModule_FriendBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock2: return new AIDecisionNode_SkillExecModule_FriendBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock3: return new AIDecisionNode_SkillExecModule_FriendBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock4: return new AIDecisionNode_SkillExecModule_FriendBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock5: return new AIDecisionNode_SkillExecModule_FriendBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1: return new AIDecisionNode_SkillExecModule_EnemyBlock1();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock2: return new AIDecisionNode_SkillExecModule_EnemyBlock2();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock3: return new AIDecisionNode_SkillExecModule_EnemyBlock3();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock4: return new AIDecisionNode_SkillExecModule_EnemyBlock4();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock5: return new AIDecisionNode_SkillExecModule_EnemyBlock5();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock6: return new AIDecisionNode_SkillExecModule_EnemyBlock6();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock7: return new AIDecisionNode_SkillExecModule_EnemyBlock7();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock8: return new AIDecisionNode_SkillExecModule_EnemyBlock8();
            // Command nodes, one for each action a description can ask for: empty, move, rotate,
            // local skill, skill at a position, skill at a character and direct position sync.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_Empty: return new AIDecisionNode_Command_Empty();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_Move: return new AIDecisionNode_Command_Move();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_RotateTo: return new AIDecisionNode_Command_RotateTo();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillLocal: return new AIDecisionNode_Command_SkillLocal();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillToPosition: return new AIDecisionNode_Command_SkillToPosition();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillToCharacter: return new AIDecisionNode_Command_SkillToCharacter();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_Command_DirectSyncPosition: return new AIDecisionNode_Command_DirectSyncPosition();
            // Any other identifier, including one added to AIDecisionNodeDefine without a case
            // here, gives null, which the description overload passes on as null.
            default: return null;
        }
    }
}
