/// <summary>
/// 伤害判定方式（对应技能效果表的 Decision 列）
/// </summary>
public enum DamageDecision
{
    dec_all = 1,       //必定命中
}
