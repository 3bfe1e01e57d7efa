/// <summary>
/// Defines faction tech settings: member, casino-reset and easy and hard space limits, a space
/// reward rate, and up to ten TechExpNode entries of name, description, color and needed
/// experience. It also holds up to four TechPropertyStruct keys; each of those holds up to six
/// property-value pairs, so one record can reach at most 24 pairs.
/// </summary>
public class FactionTechnologyStruct : ViSealedData
{
	public class TechExpNode
	{
        public string TechName;
		public string TechDescription;
		public string TechColor;
        public int TechNeedExp;
	}
	
	public class PropertyTechNode
	{
		public ViForeignKey32<TechPropertyStruct> TechPropertyID;
	}
	
	private static readonly uint FACTCION_TECH_MAX = 10;
	
	private static readonly uint TECH_PROPERTY_MAX = 4;

    public int FactionMemberMax;
    public int CasinoResetMax;
    public int EasySpaceCount;
    public int HardSpaceCount;
    public int SpaceRewardRate;

	public ViStaticArray<TechExpNode> TechExpNodeList = new ViStaticArray<TechExpNode>(FACTCION_TECH_MAX);
	
	public ViStaticArray<PropertyTechNode> PropertyTechNodeList = new ViStaticArray<PropertyTechNode>(TECH_PROPERTY_MAX);
}
