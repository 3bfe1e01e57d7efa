/// <summary>
/// 技能表查询：技能是否有冷却、是否受公共冷却影响
/// </summary>
public class SkillDAL
{
    private static SkillDAL _mInstance = null;
    public static SkillDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillDAL();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// A skill with a cool down in the spell table; unknown skills have none.
    /// </summary>
    public bool IsNeedCD(uint _skillID)
    {
        SpellStruct3 _spell = ViSealedDB<SpellStruct3>.Data((int)_skillID);
        return _spell != null && _spell.CD > 0;
    }

    /// <summary>
    /// Every skill with a cool down except the normal attack also waits for the public cool down.
    /// </summary>
    public bool IsNeedPublicCD(uint _skillID)
    {
        SpellStruct3 _spell = ViSealedDB<SpellStruct3>.Data((int)_skillID);
        return _spell != null && _spell.CD > 0 && _spell.SkillType != (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL;
    }
}
