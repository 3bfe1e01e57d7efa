public class DayConsumeRewardDataProperty
{
}
