public class DynamicSkillLogicObjectManager
{
}
