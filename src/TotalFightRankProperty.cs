public class TotalFightRankProperty
{
}
