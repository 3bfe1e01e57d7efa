public class RoundFightRankProperty
{
}
