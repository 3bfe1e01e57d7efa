/*
 * Star upgrade record: a required level, up to three item-and-count costs, and up to five property
 * id and value pairs.
 */
using System;
public class MagicStarStruct : ViSealedData
{
    public class UpgradeNeedNode
    {
        public Int32 ItemID;
        public Int32 ItemCount;
    };

    public class MagicStarNode
    {
        public Int32 PropertyID;
        public Int32 PropertyValue;
    };
    public Int32 NeedUpgadeLevel;
    /// <summary>
    /// Static slot counts, already set when the arrays below are built.
    /// </summary>
    private static UInt32 STAR_COST_MAX = 3;
    private static UInt32 STAR_PROPERTY_MAX = 5;
    
    public ViStaticArray<UpgradeNeedNode> UpgradeNeedNodeList = new ViStaticArray<UpgradeNeedNode>(STAR_COST_MAX);
    public ViStaticArray<MagicStarNode> MagicStarNodeList = new ViStaticArray<MagicStarNode>(STAR_PROPERTY_MAX);

};
