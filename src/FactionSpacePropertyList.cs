public class FactionSpacePropertyList
{
}
