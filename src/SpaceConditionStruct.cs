/*
 * Holds a single Int32, ContitionNode1, which starts at 0.
 */
using System;

public class SpaceConditionStruct
{
    public Int32 ContitionNode1;
}
