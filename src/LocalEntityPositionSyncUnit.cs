public class LocalEntityPositionSyncUnit
{
}
