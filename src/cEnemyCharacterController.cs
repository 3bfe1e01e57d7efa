/// <summary>
/// 会移动、能攻击也能被攻击的敌方NPC（普通怪物、精英与首领）
/// </summary>
public class cEnemyCharacterController : iCharacterController_BasicNPC
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }
}
