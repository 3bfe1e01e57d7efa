/// <summary>
/// One data row for a timed fight encounter: count and duration limits, reward, mail and display
/// item IDs, the space ID, and four monster slots.
/// </summary>
public class AdvantureFightNpcStruct : ViSealedData
{
    /// <summary>
    /// A compile-time const that sizes FightNpcNodeList.
    /// </summary>
    public  const uint FIGHT_NPC_MAX = 4;
    public class FightNpcNode
    {
        public int MonsterID;
    }

    public int MaxFightCount;
    public int ContinueTime;
    public int WinOpenRewardID;
    public int FailOpenRewardID;
    public int WinReceiveRewardID;
    public int FailReceiveRewardID;
    public int EmailItemID;
    public int EmailUnitCount;
    public int ShowItemID1;
    public int ShowItemID2;
    public int NpcSpaceID;
    public ViStaticArray<FightNpcNode> FightNpcNodeList = new ViStaticArray<FightNpcNode>(FIGHT_NPC_MAX);
}
