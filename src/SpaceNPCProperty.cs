/*
 * Fields of one NPC, which SpaceNPCPropertySerializer writes in declaration order.
 */
using System;

public class SpaceNPCProperty
{
    public Int32 BattleArea;
    public UInt64 ID;
    public Int32 MaxHP;
    public ViVector3 Pos;
    public UInt32 TemplateID;
}
