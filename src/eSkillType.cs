/// <summary>
/// 技能数据中的技能类型
/// </summary>
public enum eSkillType
{
    SkillType_ShipSkill = 5,
}
