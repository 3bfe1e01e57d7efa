using System;

public class BattleProperty
{
    public UInt32 DefaultMoveSpeed;
}
