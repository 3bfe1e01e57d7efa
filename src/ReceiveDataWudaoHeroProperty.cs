using System;

public class ReceiveDataWudaoHeroProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 HeroID;
    public ViReceiveDataInt32 LeftHP;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> WudaoHeroSkillCDList;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator WudaoHeroProperty(ReceiveDataWudaoHeroProperty node)
    {
        WudaoHeroProperty value = new WudaoHeroProperty();
        value.HeroID = (UInt32)node.HeroID.Value;
        value.LeftHP = (Int32)node.LeftHP.Value;
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.WudaoHeroSkillCDList.Array)
        {
            value.WudaoHeroSkillCDList.Add((UInt32)element.Property.Value.Value);
        }
        return value;
    }
}
