using System;

public class ArenaExtraMessge
{
    public UInt32 ArenaRank;
    public UInt32 PlayerLevel;
    public string RoleName;
    public UInt32 TemplateID;
}
