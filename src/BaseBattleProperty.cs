/*
 * Base battle stats; BaseBattlePropertySerializer writes these seven fields in this order.
 */
using System;

public class BaseBattleProperty
{
    public Int32 AttackAddValue;
    public Int32 DefsenseAddValue;
    public Int32 HPMax;
    public Int32 MagicAttack;
    public Int32 MagicDefence;
    public Int32 PhyAttack;
    public Int32 PhyDefence;
}
