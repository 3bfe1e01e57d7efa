public class DynamicAttackObjectFollowHelper
{
}
