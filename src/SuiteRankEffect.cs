public class SuiteRankEffect
{
}
