public class DayChargeRewardData
{
}
