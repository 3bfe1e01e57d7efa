public class RewardDataBase
{
}
