public class DynamicSkillAttackObjectManager
{
}
