/// <summary>
/// 奖励物品的类型
/// </summary>
public enum eItemReward
{
    EIR_Money = 1, // a money item is a plain item in reward rows (GameItemType.GAME_ITEM_TYPE_ITEM), as the reward view shows it
}
