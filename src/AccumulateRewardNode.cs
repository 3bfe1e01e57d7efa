public class AccumulateRewardNode
{
}
