/// <summary>
/// 技能效果的附加伤害来源（对应技能效果表的附加伤害类型列）
/// </summary>
public enum SpellEffectDamageAdd
{
    /// <summary>
    /// none is 0, which is also default(SpellEffectDamageAdd); the other sources use explicit
    /// values 1 to 7.
    /// </summary>
    none = 0,
    caster_phy_atk = 1,         //施法者物理攻击
    caster_magic = 2,           //施法者法力
    caster_current_hp = 3,      //施法者当前生命
    caster_magic_attack = 4,    //施法者法术攻击
    target_current_hp = 5,      //目标当前生命
    target_max_hp = 6,          //目标最大生命
    target_lost_hp = 7,         //目标已损失生命
}
