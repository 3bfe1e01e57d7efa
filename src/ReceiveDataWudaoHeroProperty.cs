/*
 * Holds a received WuDao hero's id, remaining HP and skill cooldown list, and converts it into a
 * plain WudaoHeroProperty, assigning the cooldown list straight from the node field.
 */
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
        value.HeroID = node.HeroID.Value;
        value.LeftHP = node.LeftHP.Value;
        value.WudaoHeroSkillCDList = node.WudaoHeroSkillCDList;
        return value;
    }
}
