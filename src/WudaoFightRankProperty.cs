public class WudaoFightRankProperty
{
}
