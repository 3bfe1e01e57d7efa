public class HangRewardItem
{
}
