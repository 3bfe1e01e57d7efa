//敌人代码模块5 敌方技能执行模块
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
	public AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5(){}

    /// <summary>
    /// Self returns AIDECISION_SkillExecModule_EnemyBlock5, the same value
    /// AIDecisionNode_SkillExecModule_EnemyBlock5 reports as IDENTIFIER; all other members are
    /// inherited unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock5;}
    }
}
