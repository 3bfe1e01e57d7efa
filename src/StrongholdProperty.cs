public class StrongholdProperty
{
}
