/// <summary>
/// Sealed data record of integer amounts and limits, a long HangEventCycle and four foreign keys:
/// two to SpaceStruct, one to HangEventStruct and one to MonsterBasic.
/// </summary>
public class HangStruct : ViSealedData
{
    public int JinBi;
    public int XianYu;
    public int YuanBao;
    public int FightPower;
    public int LevelLimit;
    public int MaxEventCount;
    public long HangEventCycle;//长整型
    public ViForeignKey32<SpaceStruct> FightSpace = new ViForeignKey32<SpaceStruct>();
    public ViForeignKey32<HangEventStruct> NextHangID = new ViForeignKey32<HangEventStruct>();
    public ViForeignKey32<MonsterBasic> BossIcon = new ViForeignKey32<MonsterBasic>();
    public ViForeignKey32<SpaceStruct> ShowSpace = new ViForeignKey32<SpaceStruct>();
};
