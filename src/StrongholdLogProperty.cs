public class StrongholdLogProperty
{
}
