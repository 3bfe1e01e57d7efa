//敌人代码模块6 敌方技能执行模块
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock6 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
	public AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock6(){}

    /// <summary>
    /// Self returns AIDECISION_SkillExecModule_EnemyBlock6, the same value
    /// AIDecisionNode_SkillExecModule_EnemyBlock6 reports as IDENTIFIER; all other members are
    /// inherited unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock6;}
    }
}
