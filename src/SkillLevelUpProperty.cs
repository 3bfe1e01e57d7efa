public class SkillLevelUpProperty
{
}
