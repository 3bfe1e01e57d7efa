public class ActicityRankProperty
{
}
