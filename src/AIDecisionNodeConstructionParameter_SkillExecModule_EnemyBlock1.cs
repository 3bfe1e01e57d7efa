//敌人代码模块1 敌方技能执行模块
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
	public AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1(){}

    /// <summary>
    /// Self returns the fixed value AIDECISION_SkillExecModule_EnemyBlock1; the class adds nothing
    /// else, so all remaining behaviour comes from
    /// AIDecisionNodeConstructionParameter_SkillExecModule_Base.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1;}
    }
}
