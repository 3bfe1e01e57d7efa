public class FactionSpaceRankProperty
{
}
