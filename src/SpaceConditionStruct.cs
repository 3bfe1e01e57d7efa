using System;

public class SpaceConditionStruct
{
    public UInt32 ContitionNode1;
}
