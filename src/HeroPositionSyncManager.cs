public class HeroPositionSyncManager
{
}
