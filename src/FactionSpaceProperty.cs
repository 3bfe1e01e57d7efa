public class FactionSpaceProperty
{
}
