public class ConsumeRewardData
{
}
