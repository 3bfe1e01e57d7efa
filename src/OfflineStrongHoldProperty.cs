public class OfflineStrongHoldProperty
{
}
