//敌人代码块4
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock4 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
	public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock4(){}

    /// <summary>
    /// Self returns AIDECISION_AlgorithmBlockSwitch_EnemyBlock4, the same value
    /// AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock4 reports as IDENTIFIER; everything else is
    /// inherited from the base unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock4;}
    }
}
