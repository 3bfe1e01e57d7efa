/*
 * Holds resource buff rates for one stronghold type, with one node per level.
 */
using UnityEngine;

public class StrongholdResourceStruct : ViSealedData
{
    public ViEnum32<StrongholdType> StrongholdRewardType;          //据点类型

    public struct StrongholdTypeNode
    {
        public int SelfResourceRate;                    //占领据点玩家，自己获得的资源buff
        public int NormalResoourceRate;                 //其他玩家获得的资源buff
    }
    private static readonly uint MAX_LEVEL = 4;
    /// <summary>
    /// Created with MAX_LEVEL (4) nodes, each holding the owner's rate and the rate for other
    /// players.
    /// </summary>
    public ViStaticArray<StrongholdTypeNode> StrongholdLevelNodeList = new ViStaticArray<StrongholdTypeNode>(MAX_LEVEL);

}
