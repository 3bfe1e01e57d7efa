public class WuDaoEnemyProperty
{
}
