public class FactionSpaceEnemy
{
}
