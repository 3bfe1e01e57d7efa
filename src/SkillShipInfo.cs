/// <summary>
/// 神兵（友方技能）的怒气设置
/// </summary>
public class SkillShipInfo
{
    public int InitValue;           // 初始怒气
    public int MaxValue;            // 怒气上限
    public int EmitLeft;            // 怒气衰减
    public int AttackAddValue;      // 打敌方怒气
    public int KillAddValue;        // 杀敌怒气
    public int BeAttackAddValue;    // 被攻击怒气
}
