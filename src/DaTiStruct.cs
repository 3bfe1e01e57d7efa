/// <summary>
/// Holds an NpcID, a question count and time, and up to three DaTiRewardNode bands, each a
/// MinPercent to MaxPercent range mapped to a RewardStruct key.
/// </summary>
public class DaTiStruct : ViSealedData
{
	public class DaTiRewardNode
	{
		public int MinPercent;
		public int MaxPercent;
		public ViForeignKey32<RewardStruct> RewardID;
	}
	private static readonly uint MAX_DATI_REWARD = 3;


	public int NpcID;
	public int QuestionNum;
	public int QuestionTime;

	private ViStaticArray<DaTiRewardNode> MaidenRewardNodeList = new ViStaticArray<DaTiRewardNode>(MAX_DATI_REWARD);
}
