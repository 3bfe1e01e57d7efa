using System;

public class BaseBattleProperty
{
    public UInt32 AttackAddValue;
    public UInt32 DefsenseAddValue;
    public UInt32 HPMax;
    public UInt32 MagicAttack;
    public UInt32 MagicDefence;
    public UInt32 PhyAttack;
    public UInt32 PhyDefence;
}
