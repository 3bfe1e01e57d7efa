public class CraftRankProperty
{
}
