//敌人代码模块4 逻辑过滤器
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock4 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
	public AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock4(){}

    /// <summary>
    /// Self returns AIDECISION_TargetFilter_EnemyBlock4, the same value
    /// AIDecisionNode_TargetFilter_EnemyBlock4 reports as IDENTIFIER; everything else is inherited.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock4;}
    }
}
