/// <summary>
/// Holds one share reward: a RewardStruct key, a daily flag as an int, and a condition kind and
/// value.
/// </summary>
public class WeChatShareStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardID;
    public int IsDailyShare;
    public ViEnum32<ShareConditionType> ConditionType;
    public int ConditionValue;
}
