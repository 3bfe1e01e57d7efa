/// <summary>
/// Defines reward and drop configuration records as plain field holders derived from ViSealedData,
/// with no methods. RewardStruct lists up to eight item nodes. DropPool and SpecialDropStruct tie
/// items and count ranges to drop group IDs. LotteryStruct holds costs and hot reward group pairs.
/// SpecialRewardStruct links to a RewardStruct through a foreign key and keeps normal and welfare
/// drop group lists of three entries each.
/// </summary>
public class RewardStruct : ViSealedData
{
    public static readonly uint MAX_REWARD = 8;
    public int SelectInThree;    
    /// <summary>
    /// Built from MAX_REWARD, so every RewardStruct starts with an array sized for eight RewardNode
    /// entries.
    /// </summary>
    public ViStaticArray<RewardNode> RewardNodeList = new ViStaticArray<RewardNode>(MAX_REWARD);
    public class RewardNode
    {
        public ViEnum32<GameItemType> ItemType;
        public int ItemID;
        public int ItemCount;
    }        
}

public class DropPool : ViSealedData
{
    public int DropGroupID;
    public ViEnum32<GameItemType> ItemType;
    public int ItemID;
    public int ItemCount;    
    public int AppareChance;
}

public class SpecialDropStruct : ViSealedData
{
    public int DropType;
    public int DropGroupID;
    public int MinNeedCount;
    public int MaxNeedCount;
}

public class LotteryStruct : ViSealedData
{
    public int DropType;
    public int FreeNum;
    public int FreeTime;
    public int SingleCost;
    public int MultipleCost;
    public int BuyItemID;
    public string Note2;
    public string Note3;
    public int MultiGroupID;
    public int BaseGroupID;
    private static readonly uint MAX_HOT_REWARD = 8;
    public ViStaticArray<DropRewardNode> DropRewardNodeList = new ViStaticArray<DropRewardNode>(MAX_HOT_REWARD);
    public int HotAccumateMax;
    public class DropRewardNode
    {
        public int HotRewardGroupID;
        public int ShowRewardID;
    }

}

public class SpecialRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> ShowDropReward;
    public int WelfareCountMax;
    public static readonly uint MAX_REWARD_COUNT = 3;
    /// <summary>
    /// Both lists are sized from MAX_REWARD_COUNT, which is 3, and each entry carries only a drop
    /// group ID.
    /// </summary>
    public ViStaticArray<RewardDropNode> NormalDropNodeList = new ViStaticArray<RewardDropNode>(MAX_REWARD_COUNT);
    public ViStaticArray<RewardDropNode> WelfareDropNodeList = new ViStaticArray<RewardDropNode>(MAX_REWARD_COUNT);
    public class RewardDropNode
    {
        public int DropGroupID;
    }
}
