public class DurationChargeRewardData
{
}
