//敌人代码模块3 逻辑过滤器
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock3 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
	public AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock3(){}

    /// <summary>
    /// Self returns AIDECISION_TargetFilter_EnemyBlock3, the same value
    /// AIDecisionNode_TargetFilter_EnemyBlock3 reports as IDENTIFIER; everything else is inherited.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock3;}
    }
}
