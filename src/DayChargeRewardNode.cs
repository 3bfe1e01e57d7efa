public class DayChargeRewardNode
{
}
