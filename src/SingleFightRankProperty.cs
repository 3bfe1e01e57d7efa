public class SingleFightRankProperty
{
}
