/// <summary>
/// Five field-only ViSealedData classes. Three of them hold a ViForeignKey32 to RewardStruct. The
/// other two describe a priced item purchase and a range-based automatic increase.
/// </summary>
public class HalfRewardStruct : ViSealedData
{  
    public ViEnum32<GameItemType> ItemType;
    public int ItemID;  
    public int ItemCount;  
    /// <summary>
    /// BuyCost and ShowCost are separate ints, so the price charged and the price shown can differ.
    /// </summary>
    public int BuyCost;
    public int ShowCost;
    public int TotalBuyCount;
    public string TabType;
}

public class DailyRewardStruct : ViSealedData
{
    public int DayIndex;
    /// <summary>
    /// Stores a key into RewardStruct rather than the reward contents.
    /// </summary>
    public ViForeignKey32<RewardStruct> RewardID;
    public int NeedVipExp;
    public string TabType;
    public string SubIcon;
}

public class StrongholdCaptureRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardItems;
}

public class GrowPlanCountStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardItems;
}

public class SystemAutoIncreaseStruct : ViSealedData
{
    public ViEnum32<SystemIncreaseType> IncreaseType;
    public int IncreaseTimeMin;
    public int IncreaseTimeMax;
    public int IncreaseTimeInterval;
    public int IncreaseNumberMin;
    public int IncreaseNumberMax;
}
