/// <summary>
/// Data row for a daily timed fight mode: start time, duration, fight count cap and space key. It
/// also holds ten candidate heroes with appearance chances and five rank-chip bands, each a value
/// range with a money cost.
/// </summary>
public class SwordFightHeroStruct : ViSealedData
{
    private static readonly uint FIGHT_HERO_MAX = 10;
    private static readonly uint RANK_CHIP_MAX = 5;

    public int DayStartTime;
    public int ContinueTime;
    public int FightCountMax;
    public ViForeignKey32<SpaceStruct> SpaceID;

    public class FightHeroNode
    {
        public int HeroID;
        public int AppareChance;
    }

	public class RankChipNode
	{
		public int ChipValueMin;
		public int ChipValueMax;
		public int NeedMoney;
	}

    public ViStaticArray<FightHeroNode> FightHeroNodeList = new ViStaticArray<FightHeroNode>(FIGHT_HERO_MAX);
	public ViStaticArray<RankChipNode> RankChipNodeList = new ViStaticArray<RankChipNode>(RANK_CHIP_MAX);
}
