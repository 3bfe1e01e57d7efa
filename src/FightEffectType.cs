/// <summary>
/// Fight effect kinds, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum FightEffectType
{
    spell_cure,
    spell_damage,
    spell_none,
}
