public class SkillResDependDesc
{
}
