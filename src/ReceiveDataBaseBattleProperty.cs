using System;

public class ReceiveDataBaseBattleProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 AttackAddValue;
    public ViReceiveDataInt32 DefsenseAddValue;
    public ViReceiveDataInt32 HPMax;
    public ViReceiveDataInt32 MagicAttack;
    public ViReceiveDataInt32 PhyAttack;
    public ViReceiveDataInt32 PhyDefence;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator BaseBattleProperty(ReceiveDataBaseBattleProperty node)
    {
        BaseBattleProperty value = new BaseBattleProperty();
        value.AttackAddValue = (Int32)node.AttackAddValue.Value;
        value.DefsenseAddValue = (Int32)node.DefsenseAddValue.Value;
        value.HPMax = (Int32)node.HPMax.Value;
        value.MagicAttack = (Int32)node.MagicAttack.Value;
        value.PhyAttack = (Int32)node.PhyAttack.Value;
        value.PhyDefence = (Int32)node.PhyDefence.Value;
        return value;
    }
}
