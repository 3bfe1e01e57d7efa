public class DayChargeRewardDataProperty
{
}
