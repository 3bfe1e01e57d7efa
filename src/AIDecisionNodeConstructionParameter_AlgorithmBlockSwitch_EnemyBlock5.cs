//敌人代码块5
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock5 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
	public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock5(){}

    /// <summary>
    /// Self returns AIDECISION_AlgorithmBlockSwitch_EnemyBlock5, the same value
    /// AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock5 reports as IDENTIFIER; everything else is
    /// inherited from the base unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock5;}
    }
}
