/// <summary>
/// Cost kinds numbered from 0: Diamand is 0, Coin is 1 and FriendPoint is 2.
/// </summary>
public enum CostType
{
    Diamand,
    Coin,
    FriendPoint,
}
