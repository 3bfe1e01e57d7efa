/// <summary>
/// Switch node for AIDECISION_AlgorithmBlockSwitch_EnemyBlock8 whose Skip getter returns true
/// unconditionally, consulting neither Host nor its Config.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock8 : AIDecisionNode_AlgorithmBlockSwitch_Base {
    public AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock8() { }
    public override bool Skip { get { return true; } }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock8; } }
}
