public class SkillResDepDesc
{
}
