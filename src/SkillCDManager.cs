public class SkillCDManager
{
}
