public class FactionScoreRankProperty
{
}
