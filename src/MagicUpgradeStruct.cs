/*
 * Upgrade step record with up to three item costs and up to five property id and value pairs. Both
 * are stored as plain integer pairs rather than foreign keys.
 */
using System;

public class MagicUpgradeStruct : ViSealedData
{
    public class UpgradeNeedNode
    {
        public Int32 ItemID;
        public Int32 ItemCount;
    };

    public class UpgradePropertyNode
    {
        public Int32 PropertyID;
        public Int32 PropertyValue;
    };

    private static UInt32 UPGRADE_NEED_MAX = 3;
    private static UInt32 UPGRADE_PROPERTY_MAX = 5;
    public ViStaticArray<UpgradeNeedNode> UpgradeNeedNodeList = new ViStaticArray<UpgradeNeedNode>(UPGRADE_NEED_MAX);
    public ViStaticArray<UpgradePropertyNode> UpgradePropertyNodeList = new ViStaticArray<UpgradePropertyNode>(UPGRADE_PROPERTY_MAX);

};
