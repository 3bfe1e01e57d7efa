/// <summary>
/// Describes artifact data rows: ArtiFactStruct is the row, and the other classes are its
/// fixed-size sub-records. Each row holds four attributes with per-level growth values and four
/// upgrade-star steps. Each step costs gold plus three items and one artifact. A row also has six
/// compose items and three decompose outputs with experience and gold coefficients.
/// </summary>
public class BasicAttribute
{
    private static readonly uint LEVEL_MAX = 5;

    public int PropertyID;
    public int PropertyValue;
	/// <summary>
	/// Five growth slots sized by LEVEL_MAX. Nothing in this row ties them to EquipMaxLevel.
	/// </summary>
	public ViStaticArray<int> GrowthValue = new ViStaticArray<int>(LEVEL_MAX);
}
public class ItemNode
{
    public ViForeignKey32<ItemStruct> Item;
    public int NeedCount;
};
public class ArtiFactNode
{
    /// <summary>
    /// Keys into ArtiFactStruct itself, so an upgrade step can consume another artifact row.
    /// </summary>
    public ViForeignKey32<ArtiFactStruct> Item;
    public int NeedCount;
};
public class UpgradeStarConsume
{
    private static readonly uint ITEM_MAX = 3;
    private static readonly uint ARTIFACT_MAX = 1;
    public int UpgradeNeedGold;
    public ViStaticArray<ItemNode> ConsumeItems = new ViStaticArray<ItemNode>(ITEM_MAX);
    public ViStaticArray<ArtiFactNode> ConsumeArtiFacts = new ViStaticArray<ArtiFactNode>(ARTIFACT_MAX);
}
public class DecomposeNode
{
    public ViEnum32<DecomposeType> DecomposeType;
    public ViForeignKey32<ItemStruct> DecomposeItem;
    public int ExperienceCoef;
    public int GoldCoef;
}
public class ArtiFactStruct : ViSealedData
{
    private static readonly uint ATTR_MAX = 4;
    private static readonly uint CONSUME_MAX = 4;
    private static readonly uint COMPOSE_MAX = 6;
    private static readonly uint DECOMPOSE_MAX = 3;	

    public ViEnum32<ArtiFactColorType> Color;
    public string Icon;
    public int NeedPiece;
    public int StrengthProvideExp;
    public ViEnum32<ArtiFactType> ArtiFactType;
    public int EquipMaxLevel;
    public int EquipRankValue;
    public int StrengthGoldCoef;
    public ViStaticArray<BasicAttribute> BasicAttribute = new ViStaticArray<BasicAttribute>(ATTR_MAX);
    public ViStaticArray<UpgradeStarConsume> UpgradeStarConsume = new ViStaticArray<UpgradeStarConsume>(CONSUME_MAX);
    public ViStaticArray<ItemNode> ComposeItemList = new ViStaticArray< ItemNode >( COMPOSE_MAX );
    public ViStaticArray<DecomposeNode> DecomposeItemList = new ViStaticArray<DecomposeNode>(DECOMPOSE_MAX);
}
