/// <summary>
/// 技能选择使用的常量
/// </summary>
public enum GameSkillConst
{
    /// <summary>
    /// 治疗加血的份数：最大生命 × HpAdd / 5（即 20%）
    /// </summary>
    HpAdd = 1,
}
