public class BattleResultRewardStruct
{
}
