public class FactionRankProperty
{
}
