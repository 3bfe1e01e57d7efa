/// <summary>
/// Holds up to 28 BoxesNode entries, each a Boxes key with an AppareChance; this limit is separate
/// from Boxes' limit of 8.
/// </summary>
public class BoxesGroupStruct : ViSealedData
{
	public static readonly uint MAX_BOXES_COUNT = 28;

	public struct BoxesNode
	{
        public ViForeignKey32<Boxes> BoxItem;
		public int AppareChance;
	}

	public ViStaticArray<BoxesNode> BoxesNodeList = new ViStaticArray<BoxesNode>(MAX_BOXES_COUNT);
}
