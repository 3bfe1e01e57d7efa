/// <summary>
/// Holds two RequestRes tables, YuanShiRequest and LevelRequest. Each has LEVEL_MAX (10)
/// NeedItmeNode slots of one NeedNum, and the record adds five Reserv integers; CaveStruct and
/// CaveResourceStruct both point here through LevelUpConfig.
/// </summary>
public class CaveLevelUpConfig : ViSealedData
{
	private static readonly uint LEVEL_MAX = 10;

	public class RequestRes
	{
		public ViStaticArray<NeedItmeNode> NeedItemNums = new ViStaticArray<NeedItmeNode>(LEVEL_MAX);
	}

	public struct NeedItmeNode
	{
		public int NeedNum;
	}

	public RequestRes YuanShiRequest = new RequestRes();
	public RequestRes LevelRequest = new RequestRes();
	public int Reserv1;
	public int Reserv2;
	public int Reserv3;
	public int Reserv4;
	public int Reserv5;

}
