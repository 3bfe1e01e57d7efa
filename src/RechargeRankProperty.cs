public class RechargeRankProperty
{
}
