/// <summary>
/// 不会移动、能攻击也能被攻击的敌方NPC（如箭塔）
/// </summary>
public class StaticDamagedAttackable_EnemyNPC : iCharacterController_Static_Damaged_Interface
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }

    /// <summary>
    /// Its skill module follows the character's camp, as for every attacking character.
    /// </summary>
    public override void SetCharacterCamp()
    {
        base.SetCharacterCamp();
        SkillExecModule.SetCharacterCamp();
    }
}
