//挂机奖励详细信息

public class HangEventStruct : ViSealedData
{
    /// <summary>
    /// Foreign key into the HangStruct table.
    /// </summary>
    public ViForeignKey32<HangStruct> HangID;
    public string EventName;
    public string EventDescribe;
    /// <summary>
    /// Foreign key into the RewardStruct table; the field has the same name as its type.
    /// </summary>
    public ViForeignKey32<RewardStruct> RewardStruct;
    public int AppareChance;
};
