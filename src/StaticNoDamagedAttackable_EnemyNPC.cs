/// <summary>
/// 不会移动、能攻击但不能被攻击的敌方NPC（如机关）
/// </summary>
public class StaticNoDamagedAttackable_EnemyNPC : iCharacterContorller_Attackable_Interface
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            // This is a constant, so every instance reports the same category.
            return CharacterConfigDefine.CharacterCategory.CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            // Every instance reports the same NPC resource type.
            return ResType.T_NPC;
        }
    }

    public override bool IsMove
    {
        // Always false, so this character reports that it cannot move.
        get { return false; }
    }
}
