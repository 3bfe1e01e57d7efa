public class RewardItems
{
}
