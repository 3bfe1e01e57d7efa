public class DoubleRewardProperty
{
}
