/// <summary>
/// 伤害是否打断目标（对应技能效果表的 Interrupt 列）
/// </summary>
public enum DamageIntSnap
{
    snap_no = 0,    //不打断
}
