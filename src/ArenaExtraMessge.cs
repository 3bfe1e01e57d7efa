/*
 * Arena extra message: rank, player level, role name and template ID.
 */
using System;

public class ArenaExtraMessge
{
    public Int32 ArenaRank;
    public Int32 PlayerLevel;
    public string RoleName;
    public UInt32 TemplateID;
}
