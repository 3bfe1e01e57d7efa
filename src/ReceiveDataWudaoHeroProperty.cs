using System;

public class ReceiveDataWudaoHeroProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 HeroID;
    public ViReceiveDataInt32 LeftHP;
    public ReceiveDataSkillCDList WudaoHeroSkillCDList;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator WudaoHeroProperty(ReceiveDataWudaoHeroProperty node)
    {
        WudaoHeroProperty value = new WudaoHeroProperty();
        value.HeroID = (UInt32)node.HeroID.Value;
        value.LeftHP = (Int32)node.LeftHP.Value;
        value.WudaoHeroSkillCDList = node.WudaoHeroSkillCDList;
        return value;
    }
}
