/// <summary>
/// One data row mapping a rank-value range to five ratio sections, each with a minimum and a
/// maximum.
/// </summary>
public class ArenaFilterStruct : ViSealedData
{
    public static readonly uint MAX_SECTION_COUNT = 5;
    public class SectionNode
    {
        public int RatioMin;
        public int RatioMax;
    }
    public int MinRankValue;
    public int MaxRankValue;
    public ViStaticArray<SectionNode> SectionNodeList = new ViStaticArray<SectionNode>(MAX_SECTION_COUNT);
}
