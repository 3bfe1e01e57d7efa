public class SingleChargeRewardProperty
{
}
