/// <summary>
/// Holds reward settings: three reward foreign keys, one of them into SpecialRewardStruct.
/// WudaoScreenNodeList has three nodes, each holding min/max ranges for week wins, fight scale and
/// level, with its own reward key.
/// </summary>
public class WuDaoFightStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> WeekWinReward;
    public ViForeignKey32<SpecialRewardStruct> WinStageReward;
    public ViForeignKey32<RewardStruct> FreeStageReward;
    private static readonly uint WUDAO_SCREEN_MAX = 3;
    public class WudaoScreenNode
    {
        public int WeekWinMin;
        public int WeekWinMax;
        public int FightScaleMin;
        public int FightScaleMax;
        public int LimitLevelMin;
        public int LimitLevelMax;
        public ViForeignKey32<RewardStruct> ScreenReward;

    }
    public ViStaticArray<WudaoScreenNode> WudaoScreenNodeList = new ViStaticArray<WudaoScreenNode>(WUDAO_SCREEN_MAX);
}
