public class PopularRankProperty
{
}
