/// <summary>
/// Holds a recharge amount, a min and max extra money range, and a private shop type.
/// </summary>
public class RechargeShopRewardStruct: ViSealedData
{
    //充值到避免瓷器的奖品
    private ViEnum32<ShopType> RechargeShopType;
    public int RechargeRMB;
    public int ExtraMoneyMin;
    public int ExtraMoneyMax;
}
