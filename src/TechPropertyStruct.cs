/// <summary>
/// Lists up to six PropertyIndex-value pairs; FactionTechnologyStruct references these records.
/// </summary>
public class TechPropertyStruct : ViSealedData
{
	public class PropertyNode
	{
		public ViEnum32<PropertyIndex> PropertyID;
        public int PropertyValue;
	}
	
	private static readonly uint FACTION_PROPERTY_MAX = 6;
	
	public ViStaticArray<PropertyNode> PropertyNodeList = new ViStaticArray<PropertyNode>(FACTION_PROPERTY_MAX);
}
