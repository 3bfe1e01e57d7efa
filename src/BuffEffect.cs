/// <summary>
/// Buff效果类型（对应Buff表的 EffectType 列）
/// </summary>
public enum BuffEffect
{
    ControlCharacter = 1,   //控制角色（眩晕、冰冻等）
}
