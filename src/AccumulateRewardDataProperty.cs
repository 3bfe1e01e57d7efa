public class AccumulateRewardDataProperty
{
}
