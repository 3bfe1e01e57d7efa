public class SpaceRankProperty
{
}
