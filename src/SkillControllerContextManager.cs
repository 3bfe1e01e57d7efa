public class SkillControllerContextManager
{
}
