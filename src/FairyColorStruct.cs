/*
 * Configures a box board: line and column counts, a BoxesGroupStruct key whose nodes point at
 * Boxes records, a slot standard, a refresh limit, a background, and up to three percent-range
 * reward bands.
 */
using UnityEngine;

public class FairyColorStruct : ViSealedData
{
    public class MaidenRewardNode
    {
        public int MinPercent;
        public int MaxPercent;
        public ViForeignKey32<RewardStruct> RewardID;
    }

    private static readonly uint MAX_MAIDEN_REWARD = 3;


    public int boxes_line;

    public int boxes_column;
	
	public ViForeignKey32<BoxesGroupStruct> boxes_group;

	public int slot_standard;
	
	public int MaxRefeashCount;
	
	public string Background;

    private ViStaticArray<MaidenRewardNode> MaidenRewardNodeList = new ViStaticArray<MaidenRewardNode>(MAX_MAIDEN_REWARD);
}
