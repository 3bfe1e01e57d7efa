/// <summary>
/// Enum of main skill types; only MAIN_SKILL_TYPE_BASE is declared.
/// </summary>
public enum MainSkillType
{
    MAIN_SKILL_TYPE_BASE,
}
