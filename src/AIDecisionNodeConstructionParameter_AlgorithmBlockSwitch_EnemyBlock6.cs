//敌人代码块6
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock6 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
	public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock6(){}

    /// <summary>
    /// Self returns AIDECISION_AlgorithmBlockSwitch_EnemyBlock6, the same value
    /// AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock6 reports as IDENTIFIER; everything else is
    /// inherited from the base unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock6;}
    }
}
