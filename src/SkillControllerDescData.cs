public class SkillControllerDescData
{
}
