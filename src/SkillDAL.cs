public class SkillDAL
{
}
