/// <summary>
/// Holds one weekly VIP pack: reward, VIP levels for buying and showing, price, discount and
/// maximum buy count.
/// </summary>
public class VipWeekRewardStruct : ViSealedData
{
    public int WeekReward;
    public int BuyNeedVip;
    public int ShowNeedVip;
    public int BuyNeedMoney;
    public int SaleOffRate;
    public int MaxBuyCount;
}
