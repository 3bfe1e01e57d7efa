/*
 * Holds six received battle stats and converts them into a plain BaseBattleProperty, copying each
 * Int32 unchanged; the servant conversion in this document reuses this operator through an
 * explicit cast.
 */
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
        // A new object is built on every conversion, and its ints are copied, so later node
        // updates do not reach it.
        BaseBattleProperty value = new BaseBattleProperty();
        value.AttackAddValue = node.AttackAddValue.Value;
        value.DefsenseAddValue = node.DefsenseAddValue.Value;
        value.HPMax = node.HPMax.Value;
        value.MagicAttack = node.MagicAttack.Value;
        value.PhyAttack = node.PhyAttack.Value;
        value.PhyDefence = node.PhyDefence.Value;
        return value;
    }
}
