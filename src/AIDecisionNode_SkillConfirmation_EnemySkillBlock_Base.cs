/// <summary>
/// 敌人技能块的技能确认：敌人没有可用技能时同样跳过本块
/// </summary>
public abstract class AIDecisionNode_SkillConfirmation_EnemySkillBlock_Base : AIDecisionNode_SkillConfirmation_Base
{
}
