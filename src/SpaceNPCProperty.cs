using System;

public class SpaceNPCProperty
{
    public Int32 BattleArea;
    public UInt32 ID;
    public Int32 MaxHP;
    public Int32 Pos;
    public UInt32 TemplateID;
}
