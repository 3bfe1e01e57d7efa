/// <summary>
/// 实体拥有的一个技能及其等级
/// </summary>
public class OwnSpells
{
    public uint SpellId;
    public int Level;
}
