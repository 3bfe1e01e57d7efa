using System;

public class ReceiveDataBaseBattleProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AttackAddValue;
    public ViReceiveDataUInt32 DefsenseAddValue;
    public ViReceiveDataUInt32 HPMax;
    public ViReceiveDataUInt32 MagicAttack;
    public ViReceiveDataUInt32 PhyAttack;
    public ViReceiveDataUInt32 PhyDefence;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator BaseBattleProperty(ReceiveDataBaseBattleProperty node)
    {
        BaseBattleProperty value = new BaseBattleProperty();
        value.AttackAddValue = (UInt32)node.AttackAddValue.Value;
        value.DefsenseAddValue = (UInt32)node.DefsenseAddValue.Value;
        value.HPMax = (UInt32)node.HPMax.Value;
        value.MagicAttack = (UInt32)node.MagicAttack.Value;
        value.PhyAttack = (UInt32)node.PhyAttack.Value;
        value.PhyDefence = (UInt32)node.PhyDefence.Value;
        return value;
    }
}
