using System;

public class SpaceNPCProperty
{
    public UInt32 BattleArea;
    public UInt32 ID;
    public UInt32 MaxHP;
    public UInt32 Pos;
    public UInt32 TemplateID;
}
