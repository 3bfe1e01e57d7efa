/// <summary>
/// One data row for an adventure entry: its type, target IDs, weight, trigger cap, level window,
/// rewards and description text.
/// </summary>
public class AdventureStruct : ViSealedData
{
    public ViEnum32<AdventureType> VentureType;
    public int DataID;
    public int NPCID;
    public int Weight;
    public int TriggerMaxNum;
    public int LevelMin;
    public int LevelMax;
    public int NeedCount;
    public int RewardID;
    public int AnotherRewardID;
    public string DescriptionText;
}
